/*
 * Records a school's working hours, one start/end pair for each weekday and client.
 * InsertUpdateEscolaCargaHoraria uses the DTO's Id to decide between editing an existing row
 * through the caller's Context and creating a new one through the repository. AtivarDesativar
 * hands activation changes to the repository. Results travel back in Retorno objects instead of as
 * exceptions.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Escolas;
using WellaNix.Clientes;
using ZenraVel;
using ZenraVel.Retornos;
using ZenraVel.Util;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class EscolaCargaHorariaBusiness : BaseBusiness<EscolaCargaHorariaDTO>
    {
        #region Atributos
        private readonly EscolaCargaHorariaRepositorio _EscolaCargaHorariaRepositorio;
        #endregion
        public EscolaCargaHorariaBusiness()
        {
            _EscolaCargaHorariaRepositorio= new EscolaCargaHorariaRepositorio();
        }

        public Retorno<int> InsertUpdateEscolaCargaHoraria(Context context, EscolaCargaHorariaDTO EscolaCargaHoraria)
        {
            var ret = new Retorno<int>();
            try
            {
                // A positive Id means edit; zero or a negative value means create.
                if (EscolaCargaHoraria.Id > 0)
                {
                    // On edit, only the start and end times and the update stamp change; IdCliente
                    // and DiaSemana keep the values they had when the row was created.
                    var item = context.ClienteCargaHoraria.FirstOrDefault(f => f.Id == EscolaCargaHoraria.Id);
                    item.Id = EscolaCargaHoraria.Id;
                    item.HoraInicio = EscolaCargaHoraria.HoraInicio;
                    item.HoraTermino = EscolaCargaHoraria.HoraTermino;
                    item.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // SaveChanges is called on the caller's context, so this commits any other
                    // pending changes that context is tracking as well.
                    context.SaveChanges();
                    ret.Sucesso = true;
                    ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtRegistroCadastrado.ToString());

                }
                else
                {
                    // The create path builds the entity with InsertEntidade and saves it through
                    // the caller's context; the new Id is returned in Data.
                    var entidade = _EscolaCargaHorariaRepositorio.Save(context, InsertEntidade(EscolaCargaHoraria));
                    // A null result from Save is reported as a failure with the translated error
                    // term.
                    if (entidade != null)
                    {
                        ret.Data = entidade.Id;
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtRegistroCadastrado.ToString());
                    }
                    else
                    {
                        ret.Sucesso = false;
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtOcorreuErro.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                ret.Sucesso = false;
                // Here the exception's own message goes back to the caller instead of a translated
                // term, and the error is not logged.
                ret.Mensagem = e.Message;
            }
            return ret;
        }
        /// <summary>
        /// Ativa ou Desativa uma ClienteCargaHoraria
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno ret = new Retorno();
            try
            {
                // The repository decides whether the row is activated or deactivated; this method
                // only wraps the outcome.
                _EscolaCargaHorariaRepositorio.AtivarDesativar(Id);
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtRegistroCadastrado.ToString());
            }
            catch (Exception ex)
            {
                // The failure is logged without a user id, although IdUsuario is still used to
                // translate the message.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Inclui um ClienteCargaHoraria
        /// </summary>
        /// <param name="EscolaCargaHoraria"></param>
        /// <returns></returns>
        private ClienteCargaHoraria InsertEntidade(EscolaCargaHorariaDTO EscolaCargaHoraria)
        {
            // Only the client, weekday and time range are copied; the row always starts active and
            // is stamped with the current local time.
            var entidade = new ClienteCargaHoraria()
            {
                IdCliente = EscolaCargaHoraria.IdCliente,
                DiaSemana = EscolaCargaHoraria.DiaSemana,
                HoraInicio = EscolaCargaHoraria.HoraInicio,
                HoraTermino = EscolaCargaHoraria.HoraTermino,
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
