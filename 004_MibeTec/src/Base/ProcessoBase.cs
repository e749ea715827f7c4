/*
 * Base for processes that validate and then run: Processar passes one Retorno to ValidarProcesso
 * and, only if it still reports Sucesso, to Processo, then returns it.
 */
using ZenraVel.Retornos;

namespace MibeTec.Base
{
    public abstract class ProcessoBase
    {
        public int IdCliente { get; set; }
        public int IdExecutor { get; set; }
        public int IdAvaliado { get; set; }
        public int IdTipoAvaliacao { get; set; }
        public decimal Aderencia { get; set; }
        public bool GUIDExistente { get; set; }

        public virtual Retorno Processar()
        {
            Retorno retorno = new Retorno();

            ValidarProcesso(retorno);

            // If validation fails, the method returns early, so Processo never runs.
            if (!retorno.Sucesso)
                return retorno;

            Processo(retorno);

            return retorno;
        }

        public abstract void Processo(Retorno retorno);
        public abstract void ValidarProcesso(Retorno retorno);
    }
}
