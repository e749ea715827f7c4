/*
 * Lists and records ocorrências (incidents) of the ponto eletrônico for a company and user through
 * one repository. Reads pass the image path through to the repository. Inserts build the entity
 * from the DTO and save it in the caller's context. Both methods turn any exception into Sucesso =
 * false with a fixed message, and the insert also reports a null save result that way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MibeTec.Base;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using ZenraVel.Retornos;
using BelreVik.PontoEletronico;

namespace MibeTec.PontoEletronico
{
    public class OcorrenciaPontoEletronicoBusiness : BaseBusiness<OcorrenciaPontoEletronicoDTO>
    {
        private readonly OcorrenciaPontoEletronicoRepositorio _ocorrenciaPontoEletronicoRepositorio;

        public OcorrenciaPontoEletronicoBusiness()
        {
            this._ocorrenciaPontoEletronicoRepositorio = new OcorrenciaPontoEletronicoRepositorio();
        }

        public Retorno<List<OcorrenciaPontoEletronicoDTO>> SelectOcorrenciaPontoEletronico(int IdEmpresa, int IdUsuario, string caminhoImagem)
        {
            var retorno = new Retorno<List<OcorrenciaPontoEletronicoDTO>>();
            try
            {
                // The list comes back already as DTOs from the repository, filtered by both
                // company and user.
                retorno.Data = this._ocorrenciaPontoEletronicoRepositorio.SelectOcorrenciaPontoEletronico(IdEmpresa, IdUsuario, caminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as ocorrências!";
            }

            return retorno;
        }

        public Retorno<Int32> InsertOcorrenciaPontoEletronico(SydeRo.Context context, OcorrenciaPontoEletronicoDTO ocorrenciaPontoEletronico)
        {
            var retorno = new Retorno<Int32>();
            try
            {
                // The save runs in the caller's context, so the caller decides when that context
                // is disposed.
                var lOcorrenciaPontoEletronico = this._ocorrenciaPontoEletronicoRepositorio.Save(context, this.InsertEntidade(ocorrenciaPontoEletronico));
                if (lOcorrenciaPontoEletronico != null)
                {
                    retorno.Data = lOcorrenciaPontoEletronico.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar a ocorrência";
                }


            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar a ocorrência";
            }

            return retorno;
        }

        OcorrenciaPontoEletronico InsertEntidade(OcorrenciaPontoEletronicoDTO ocorrenciaPontoEletronico)
        {
            // The DTO's NomeArquivo is stored in the entity's Imagem field. Ativo is always true
            // and DataInclusao is the server's local current time.
            var lOcorrenciaPontoEletronico = new OcorrenciaPontoEletronico()
            {
                GUID = ocorrenciaPontoEletronico.GUID,
                Imagem = ocorrenciaPontoEletronico.NomeArquivo,
                Observacao = ocorrenciaPontoEletronico.Observacao,
                IdTipoOcorrencia = ocorrenciaPontoEletronico.IdTipoOcorrencia,
                IdUsuario = ocorrenciaPontoEletronico.IdUsuario,
                IdEmpresa = ocorrenciaPontoEletronico.IdEmpresa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return lOcorrenciaPontoEletronico;
        }
    }
}
