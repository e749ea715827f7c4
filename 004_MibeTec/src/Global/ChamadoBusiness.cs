/*
 * Lists the chamados of a user and saves a new chamado. SelectChamados returns the repository's
 * list and logs failures under that user. InsertChamado builds the entity through InsertEntidade
 * and saves it on the caller's context. It then reports a success message with a string reference
 * made from the new row's ids.
 */
using BelreVik.Global;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System.Collections.Generic;
using System;
using MibeTec.Erros;
using BelreVik.Base;

namespace MibeTec.Global
{
    public class ChamadoBusiness : BaseBusiness<ChamadoDTO>
    {
        private readonly ChamadoRepositorio _ChamadoRepositorio;

        public ChamadoBusiness()
        {
            _ChamadoRepositorio = new ChamadoRepositorio();
        }

        public Retorno<List<ChamadoDTO>> SelectChamados(int IdUsuario)
        {
            var retorno = new Retorno<List<ChamadoDTO>>();

            try
            {
                retorno.Data = _ChamadoRepositorio.SelectChamados(IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os chamados!";
            }

            return retorno;
        }

        public Retorno<string> InsertChamado(Context context, ChamadoDTO chamado)
        {
            var retorno = new Retorno<string>();

            try
            {
                var insert = _ChamadoRepositorio.Save(context, InsertEntidade(chamado));

                if (insert != null)
                {
                    // The reference is the Id followed directly by IdUsuario with no separator: Id
                    // 57 and user 12 give "5712".
                    retorno.Data = insert.Id.ToString() + insert.IdUsuario.ToString();
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Chamado salvo com sucesso.";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar chamado";
                }
            }
            catch (Exception)
            {
                // Exceptions, including a DataEnvio that cannot be converted, are discarded
                // without logging.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar chamado";
            }

            return retorno;
        }

        private Chamado InsertEntidade(ChamadoDTO Chamado)
        {
            // IdStatus and Solucao come straight from the DTO, so the sender sets the initial
            // status.
            var chamado = new Chamado
            {
                Descricao = Chamado.Descricao,
                Solucao = Chamado.Solucao,
                IdUsuario = Chamado.IdUsuario,
                IdEmpresa = Chamado.IdEmpresa,
                IdTipoFuncionalidade = Chamado.IdTipoFuncionalidade,
                IdStatus = Chamado.IdStatus,
                GUID = Chamado.GUID,
                IdJsonRetorno = Chamado.IdJsonRetorno,
                IdTipoChamado = Chamado.IdTipoChamado
            };

            chamado.Ativo = true;
            // DataEnvio is converted with the pt-br format, so a string is read day first and a
            // null gives DateTime.MinValue; DataInclusao is the unchanged current time.
            chamado.DataEnvio = Convert.ToDateTime(Chamado.DataEnvio, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            chamado.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return chamado;
        }
    }
}
