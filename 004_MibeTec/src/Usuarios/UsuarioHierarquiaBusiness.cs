/*
 * Reads and writes UsuarioHierarquia rows that link a user to a superior. InsertUsuarioHierarquia
 * saves a new active link on the caller's context and is the method the user registration chain
 * calls. DesativarUsuarioHierarquiaAtivas passes deactivation to the repository on that same
 * context. SelectUsuarioSuperior finds a user's active superior while skipping superiors who hold
 * certain cargos, reading through the repositories instead of a passed context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using SydeRo;
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Usuarios;

namespace MibeTec.Usuarios
{
    public class UsuarioHierarquiaBusiness : BaseBusiness<UsuarioHierarquiaDTO>
    {
        private readonly UsuarioHierarquiaRepositorio _usuarioHierarquiaRepositorio;
        /// <summary>
        /// Used only by SelectUsuarioSuperior, to find the users who hold the listed cargos.
        /// </summary>
        private readonly UsuarioCargoRepositorio _usuarioCargoRepositorio;
        public UsuarioHierarquiaBusiness()
        {
            _usuarioHierarquiaRepositorio = new UsuarioHierarquiaRepositorio();
            _usuarioCargoRepositorio = new UsuarioCargoRepositorio();
        }

        /// <summary>
        /// Deactivates through the repository on the caller's context. Any exception becomes a
        /// failed Retorno and is not logged.
        /// </summary>
        public Retorno DesativarUsuarioHierarquiaAtivas(Context contexto, int IdUsuario, int IdSuperior)
        {

            Retorno retorno = new Retorno();

            try
            {
                _usuarioHierarquiaRepositorio.DesativarUsuarioHierarquiaAtivas(contexto, IdUsuario, IdSuperior);
                retorno.Mensagem = "O Usuário foi alterado com sucesso";
            }
            catch (Exception exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Usuário!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns in Data the first active superior of idUsuario who holds none of the cargo ids
        /// listed below, or 0 when there is none. For example, with active rows for superiors 10
        /// and 20 where user 10 holds cargo 162, the result is 20; if both superiors are excluded,
        /// the result is 0.
        /// </summary>
        public Retorno<int> SelectUsuarioSuperior(int idUsuario)
        {
            var retorno = new Retorno<int>();
            List<int> valorCargo = new List<int>
            {
                159,162,163,164,165,166,167
            };

            try
            {
                // Collects the ids of every user who holds any of the listed cargos.
                List<int> usuarioCargo = _usuarioCargoRepositorio.GetAll().Where(w => valorCargo.Contains(w.IdCargo)).Select(s => s.IdUsuario).ToList();
               
                // ToList brings the active rows into memory before the superior filter is applied.
                // A row with a null IdSuperior throws on Value, and the catch turns that into a
                // failure. With several matches, FirstOrDefault takes whichever row comes first,
                // because no order is set.
                var usuarioHierarquiaAtivo = _usuarioHierarquiaRepositorio.GetAll().Where(w => w.IdUsuario == idUsuario && w.Ativo == true).ToList().Where(x => !usuarioCargo.Contains(x.IdSuperior.Value)).FirstOrDefault();
               
                if (usuarioHierarquiaAtivo != null)
                {
                    retorno.Data = usuarioHierarquiaAtivo.IdSuperior == null ? 0 : usuarioHierarquiaAtivo.IdSuperior.Value;
                }
                else
                {
                    retorno.Data = 0;
                }
            }
            catch (Exception ex)
            {
                // The error is logged under idUsuario.
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a imagem do perfil";
            }
            return retorno;
        }

        public Retorno<int> InsertUsuarioHierarquia(Context context, UsuarioHierarquiaDTO UsuarioHierarquia)
        {
            Retorno<int> _retorno = new Retorno<int>();

            try
            {
                // Saved on the caller's context, inside its transaction when one is open.
                var usuario =  _usuarioHierarquiaRepositorio.Save(context, InsertEntidade(UsuarioHierarquia));

                if (usuario != null)
                {
                    _retorno.Data = usuario.Id;
                }
                else
                {
                    _retorno.Sucesso = false;
                    _retorno.Mensagem = "Erro ao Salvar Usuario";
                }
            }
            catch (Exception ex)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = ex.Message;
            }

            return _retorno;
        }

        /// <summary>
        /// New links always start active and are stamped with the current local time.
        /// </summary>
        private UsuarioHierarquia InsertEntidade(UsuarioHierarquiaDTO UsuarioHierarquia)
        {
            UsuarioHierarquia usuarioEnt = new UsuarioHierarquia
            {
                IdUsuario = UsuarioHierarquia.IdUsuario,
                IdSuperior = UsuarioHierarquia.IdSuperior,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)

            };

            return usuarioEnt;
        }
    }
}
