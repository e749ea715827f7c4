/*
 * Business layer for the link between a user and an address, wrapping UsuarioEnderecoRepositorio.
 * InsertUsuarioEndereco maps the DTO to a new active entity, saves it on the caller's context and
 * returns its Id, treating a null result or an exception as a failure.
 * AtivarDesativarUsuarioEnderecoCarga forwards only the two ids to the repository and turns any
 * exception into a fixed failure message.
 */
using Newtonsoft.Json;
using MibeTec.Global;
using QualeMex.Usuarios;
using WellaNix.Global;
using BelreVik.Usuarios;
using System;
using System.Data.Entity;

namespace MibeTec.Usuarios
{
    public class UsuarioEnderecoBusiness : MibeTec.Base.BaseBusiness<UsuarioEnderecoDTO>
    {
        /// <summary>
        /// Constructed once per business instance and used by both operations.
        /// </summary>
        private readonly UsuarioEnderecoRepositorio _usuarioEnderecoRepositorio;

        #region Construtores

        public UsuarioEnderecoBusiness()
        {
            _usuarioEnderecoRepositorio = new UsuarioEnderecoRepositorio();
        }

        #endregion


        public ZenraVel.Retornos.Retorno<int> InsertUsuarioEndereco(SydeRo.Context context, UsuarioEnderecoDTO UsuarioEndereco)
        {
            ZenraVel.Retornos.Retorno<int> p = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                var entidade = _usuarioEnderecoRepositorio.Save(context, InsertEntidade(UsuarioEndereco));

                // A null entity means the save did not produce a row, reported with a fixed
                // message.
                if (entidade != null)
                    p.Data = entidade.Id;
                else
                {
                    p.Sucesso = false;
                    p.Mensagem = "Erro ao Salvar Usuario";
                }
            }
            catch (Exception e)
            {
                // The exception's own message is passed back unchanged.
                p.Sucesso = false;
                p.Mensagem = e.Message;
            }

            return p;
        }

        /// <summary>
        /// Takes no context, so the repository call does not run on a context the caller passes in.
        /// </summary>
        public ZenraVel.Retornos.Retorno AtivarDesativarUsuarioEnderecoCarga(int idUsuario, int idEndereco)
        {
            ZenraVel.Retornos.Retorno p = new ZenraVel.Retornos.Retorno();
            try
            {
                _usuarioEnderecoRepositorio.AtivarDesativarUsuarioEnderecoCarga(idUsuario, idEndereco);

                p.Mensagem = "O endereço alterado com sucesso";
            }
            catch (Exception)
            {
                // The exception is swallowed and replaced by this fixed text.
                p.Sucesso = false;
                p.Mensagem = "Erro ao alterar o endereco!";
            }

            return p;
        }

        private WellaNix.Usuarios.UsuarioEndereco InsertEntidade(UsuarioEnderecoDTO UsuarioEndereco)
        {
            // Copies only the user and address ids; no start or end dates are set.
            var UsuarioEndereco1 = new WellaNix.Usuarios.UsuarioEndereco()
            {
                IdUsuario = UsuarioEndereco.IdUsuario,
                IdEndereco = UsuarioEndereco.IdEndereco
            };

            // Every new link is forced active, with the current time as its inclusion date.
            UsuarioEndereco1.Ativo = true;
            UsuarioEndereco1.DataInclusao = DateTime.Now;
            return UsuarioEndereco1;
        }
    }


}
