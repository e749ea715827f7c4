/*
 * Saves a raw JSON payload together with an observation and a type id. InsertJsonRetorno builds a
 * DTO through ObterDTO, maps it to the entity with AutoMapper and saves it through the repository.
 * No caller-supplied Context is involved, and the new Id comes back in Data.
 */
using MibeTec.Base;
using MibeTec.Global;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using BelreVik.Global;
using System;


namespace MibeTec.Avaliacoes
{
    public class JsonRetornoBusiness : BaseBusiness<JsonRetornoDTO>
    {
        private readonly JsonRetornoRepositorio _jsonRetornoRepositorio;
        public JsonRetornoBusiness()
        {
            _jsonRetornoRepositorio = new JsonRetornoRepositorio();
        }

        public Retorno<int> InsertJsonRetorno(string json, string observacao, int idTipo)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                JsonRetornoDTO DTO = ObterDTO(json, observacao, idTipo);
                JsonRetorno entidade = new JsonRetorno();

                entidade = _jsonRetornoRepositorio.Save(AutoMapper.Mapper.DynamicMap<JsonRetorno>(DTO));

                // If Save returns null, neither Data nor Sucesso is set here, so the result keeps
                // whatever a new Retorno starts with.
                if (entidade != null)
                {
                    retorno.Data = entidade.Id;
                    retorno.Sucesso = true;
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Unlike the status businesses, this returns the exception's own message.
                retorno.Mensagem = ex.Message;
            }
          

            return retorno;
        }

        private JsonRetornoDTO ObterDTO(string json, string observacao, int idTipo)
        {
            var retorno = new JsonRetornoDTO
            {
                Json = json,
                Observacao = observacao,
                IdTipoJsonRetorno = idTipo

            };

            retorno.Ativo = true;
            retorno.DataInclusao = DateTime.Now;
            return retorno;
        }

    }
}
