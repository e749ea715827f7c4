/*
 * Saves one questionnaire answer under a prospection visit. The insert method copies the
 * prospection, questionnaire and criterion ids, the answer, the answer action and the correctness
 * value into a new active, timestamped entity, saves it with the caller's context and returns its
 * Id. A failure comes back as Sucesso false, with the fixed message when Save returns null and the
 * exception's message when it throws.
 */
using System;
using MibeTec.Base;
using SydeRo;
using QualeMex.Clientes;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Clientes;

namespace MibeTec.Clientes
{
    public class ClienteProspeccaoQuestionarioBusiness : BaseBusiness<ClienteProspeccaoQuestionarioDTO>
    {
        private readonly ClienteProspeccaoQuestionarioRepositorio _clienteProspeccaoQuestionarioRepositorio;
        public ClienteProspeccaoQuestionarioBusiness()
        {
            _clienteProspeccaoQuestionarioRepositorio = new ClienteProspeccaoQuestionarioRepositorio();
        }

        public Retorno<int> InsertClienteProspeccaoQuestionario(Context context, ClienteProspeccaoQuestionarioDTO clienteProspeccaoItem)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The mapping runs inside the try, so a null DTO throws a NullReferenceException
                // that is reported through ex.Message instead of escaping.
                var entidade = _clienteProspeccaoQuestionarioRepositorio.Save(context, InsertEntidade(clienteProspeccaoItem));

                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Cliente";
                }

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;

            }
            return retorno;
        }

        private ClienteProspeccaoQuestionario InsertEntidade(ClienteProspeccaoQuestionarioDTO clienteProspeccaoItem)
        {
            var entidade = new ClienteProspeccaoQuestionario
            {
                IdClienteProspeccao = clienteProspeccaoItem.IdClienteProspeccao,
                IdQuestionario = clienteProspeccaoItem.IdQuestionario,
                IdCriterio = clienteProspeccaoItem.IdCriterio,
                Resposta = clienteProspeccaoItem.Resposta,
                RespostaAcao = clienteProspeccaoItem.RespostaAcao
                ,
                Correta = clienteProspeccaoItem.Correta
                ,
            };

            entidade.Ativo = true;
            // The provider argument is ignored for a DateTime input, so DataInclusao is the local
            // current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
