using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Atividades;
using WellaNix.Atividades;
using ZenraVel.Retornos;
using BelreVik.Atividades;
using System;

namespace MibeTec.Atividades
{
    /// <summary>
    /// One activity recorded inside a process, with the position and device it was recorded on.
    /// </summary>
    public class ProcessoAtividadeBusiness : BaseBusiness<ProcessoAtividadeDTO>
    {
        private readonly ProcessoAtividadeRepositorio _processoAtividadeRepositorio;

        public ProcessoAtividadeBusiness()
        {
            _processoAtividadeRepositorio = new ProcessoAtividadeRepositorio();
        }

        /// <summary>
        /// Saved through the caller's context under the given process. Retorno.Data holds the new
        /// activity id.
        /// </summary>
        public Retorno<int> InsertProcessoAtividade(Context context, ProcessoAtividadeDTO processoAtividade, int IdProcesso)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                ProcessoAtividade entidade = InsertEntidade<ProcessoAtividade>(processoAtividade);
                entidade.IdProcesso = IdProcesso;

                entidade = _processoAtividadeRepositorio.Save(context, entidade);

                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar atividade";
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(processoAtividade.IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar atividade";
            }

            return retorno;
        }
    }
}
