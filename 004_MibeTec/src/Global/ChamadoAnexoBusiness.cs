/*
 * Lists and inserts attachments of a chamado. SelectChamadoAnexo passes the chamado id and a file
 * path to the repository and returns its list. InsertChamadoAnexo turns the DTO into a
 * ChamadoAnexo linked to its chamado by GUIDChamado, saves it through the repository and returns
 * the new Id. Both methods catch every exception and answer with Sucesso false and a fixed
 * message, without logging.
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
using QualeMex.Base;
using BelreVik.Base;

namespace MibeTec.Global
{
    public class ChamadoAnexoBusiness : BaseBusiness<BaseDTO>
    {
        private readonly ChamadoAnexoRepositorio _ChamadoAnexoRepositorio;

        public ChamadoAnexoBusiness()
        {
            _ChamadoAnexoRepositorio = new ChamadoAnexoRepositorio();
        }

        public Retorno<List<ChamadoAnexoDTO>> SelectChamadoAnexo(int IdChamado, string CaminhoArquivo)
        {
            var retorno = new Retorno<List<ChamadoAnexoDTO>>();

            try
            {
                retorno.Data = _ChamadoAnexoRepositorio.SelectChamadoAnexo(IdChamado, CaminhoArquivo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os anexos!";
            }

            return retorno;
        }

        public Retorno<int> InsertChamadoAnexo(ChamadoAnexoDTO ChamadoAnexo)
        {
            var retorno = new Retorno<int>();

            try
            {
                // These values go on the DTO object the caller holds; the saved entity gets its
                // own values in InsertEntidade.
                ChamadoAnexo.Ativo = true;
                ChamadoAnexo.DataInclusao = DateTime.Now;

                var chamadoAnexo = _ChamadoAnexoRepositorio.Save(InsertEntidade(ChamadoAnexo));

                // On success the method sets Sucesso and a confirmation message explicitly.
                if (chamadoAnexo != null)
                {
                    retorno.Data = chamadoAnexo.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Anexo salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Anexo do Chamado";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Anexo do Chamado";
            }

            return retorno;
        }

        /// <summary>
        /// Being public, it can be called to build the entity without saving it; the link to the
        /// chamado is by GUID, not by numeric id.
        /// </summary>
        public ChamadoAnexo InsertEntidade(ChamadoAnexoDTO ChamadoAnexo)
        {
            var chamadoAnexo = new ChamadoAnexo
            {
                GUID = ChamadoAnexo.GUID,
                GUIDChamado = ChamadoAnexo.GUIDChamado,
                NomeArquivo = ChamadoAnexo.NomeArquivo,
                Observacao = ChamadoAnexo.Observacao
            };

            chamadoAnexo.Ativo = true;
            // DateTime.Now passes through the culture conversion unchanged.
            chamadoAnexo.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return chamadoAnexo;
        }
    }
}
