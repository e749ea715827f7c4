/*
 * Links users to routes and switches those links off. InsertRotaUsuario builds an active
 * RotaUsuario for a user and route pair, saves it through the repository and returns the new key.
 * DesativarRotaUsuario marks an existing link inactive in its own context and logs failures
 * through ErroBusiness.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using SydeRo;
using QualeMex.Base;
using WellaNix.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;
using System;
using System.Linq;

namespace MibeTec.Roteirizacao
{
    public class RotaUsuarioBusiness : BaseBusiness<BaseDTO>
    {
        private readonly RotaUsuarioRepositorio _rotaUsuarioRepositorio;

        public RotaUsuarioBusiness()
        {
            _rotaUsuarioRepositorio = new RotaUsuarioRepositorio();
        }

        /// <summary>
        /// Sets Sucesso explicitly on both outcomes. The key is in Data only when Save returned an
        /// entity, and any exception message is returned as is.
        /// </summary>
        public Retorno<int> InsertRotaUsuario(int IdUsuario, int IdRota)
        {
            var retorno = new Retorno<int>();

            try
            {
                var RotaUsuarioEntidade =
                    _rotaUsuarioRepositorio.Save( RotaUsuarioPreencher(IdUsuario, IdRota));

                if (RotaUsuarioEntidade != null)
                {
                    retorno.Sucesso = true;
                    retorno.Data = RotaUsuarioEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota de Usuario";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Always creates the link as active, stamped with the server's local time.
        /// </summary>
        private RotaUsuario RotaUsuarioPreencher(int idUsuario, int idRota)
        {
            var novo = new RotaUsuario
            {
                IdRota = idRota,
                IdUsuario = idUsuario,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return novo;
        }

        /// <summary>
        /// Soft delete: the row stays, with Ativo false and a DataAtualizacao stamp. With desativar
        /// false nothing is read or written and the Retorno comes back untouched. An Id with no row
        /// throws inside the try and is logged with that Id.
        /// </summary>
        public Retorno DesativarRotaUsuario(int Id, bool desativar)
        {
            var retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {

                    if (desativar == true)
                    {
                        var rotaUsuario = context.RotaUsuarios.FirstOrDefault(t => t.Id == Id);
                        rotaUsuario.Ativo = false;
                        rotaUsuario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(Id, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Rota Usuário !";
            }

            return retorno;
        }
    }
}
