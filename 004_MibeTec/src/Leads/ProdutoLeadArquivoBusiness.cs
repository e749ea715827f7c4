/*
 * Saves a file record attached to a lead product through ProdutoLeadArquivoRepositorio and returns
 * its new id. The insert stamps the DTO, maps it to a ProdutoLeadArquivo entity and saves it
 * without a caller-supplied context. A null result or any exception is reported as a failed
 * Retorno.
 */
using MibeTec.Base;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Retornos;
using BelreVik.Leads;
using System;
using System.Drawing.Imaging;
using System.Globalization;

namespace MibeTec.Leads
{
    public class ProdutoLeadArquivoBusiness : BaseBusiness<ProdutoLeadArquivoDTO>
    {
        private readonly ProdutoLeadArquivoRepositorio _produtoLeadArquivoRepositorio;

        public ProdutoLeadArquivoBusiness()
        {
            _produtoLeadArquivoRepositorio = new ProdutoLeadArquivoRepositorio();
        }

        /// <summary>
        /// Ativo and DataInclusao are written onto the caller's DTO before saving. On an exception
        /// the raw exception message is returned in Mensagem rather than a fixed text, so callers
        /// may receive database or driver messages.
        /// </summary>
        public Retorno<int> InsertProdutoLeadArquivo(ProdutoLeadArquivoDTO ProdutoLeadArquivo)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {

                ProdutoLeadArquivo.Ativo = true;
                ProdutoLeadArquivo.DataInclusao = System.DateTime.Now;
                var ProdutoLeadArquivoSalvo = _produtoLeadArquivoRepositorio.Save(InsertEntidade(ProdutoLeadArquivo));

                if (ProdutoLeadArquivoSalvo != null)
                {
                    retorno.Data = ProdutoLeadArquivoSalvo.Id;

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Arquivo salvo com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o arquivo";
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
        /// Copies IdProdutoLead, IdUsuario, GUID, Arquivo and Observacao from the DTO. Ativo is
        /// forced to true and DataInclusao to the current local time, whatever the DTO holds.
        /// </summary>
        public ProdutoLeadArquivo InsertEntidade(ProdutoLeadArquivoDTO ProdutoLeadArquivo)
        {
            var EntidadeBase = new ProdutoLeadArquivo
            {
                IdProdutoLead = ProdutoLeadArquivo.IdProdutoLead,
                IdUsuario = ProdutoLeadArquivo.IdUsuario,
                GUID = ProdutoLeadArquivo.GUID,
                Arquivo = ProdutoLeadArquivo.Arquivo,
                Observacao = ProdutoLeadArquivo.Observacao
            };

            EntidadeBase.Ativo = true;
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return EntidadeBase;
        }
    }
}
