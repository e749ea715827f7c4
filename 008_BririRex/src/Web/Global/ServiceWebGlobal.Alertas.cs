/*
 * Exposes alert operations to the web layer. Each method forwards the call to AlertaBusiness or
 * ProcessoCadastroAlerta and repackages the outcome into a fresh Retorno. Queries and the
 * activation toggle pass the inner Data through on success, and the inner Sucesso and Mensagem on
 * failure. Insert and update report fixed texts either way. Each method catches any exception from
 * the business call and reports only Sucesso false with a fixed message, so the exception's
 * details are dropped.
 */
using ZenraVel.Retornos;
using System;
using System.Data;
using QualeMex.Alertas;
using MibeTec.Alertas;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal
    {
        public Retorno<DataSet> SelectCadastroAlerta(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoAlerta = new AlertaBusiness().SelectCadastroAlerta(IdEmpresa, Status, CampoBusca);
                // On success only Data is copied, so Sucesso and Mensagem keep whatever a newly
                // built Retorno starts with rather than echoing the business result.
                if (retornoAlerta.Sucesso)
                    retorno.Data = retornoAlerta.Data;
                else
                {
                    retorno.Sucesso = retornoAlerta.Sucesso;
                    retorno.Mensagem = retornoAlerta.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The caught exception is never read; the caller sees only this fixed text.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Alerta";
            }

            return retorno;
        }

        public Retorno AtivarDesativarAlerta(int idAlerta)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoAlerta = new AlertaBusiness().AtivarDesativarAlerta(idAlerta);
                if (retornoAlerta.Sucesso)
                    retorno.Data = retornoAlerta.Data;
                else
                {
                    retorno.Sucesso = retornoAlerta.Sucesso;
                    retorno.Mensagem = retornoAlerta.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";

            }

            return retorno;
        }

        public Retorno InsertAlerta(AlertaCadastroDTO Alerta)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The DTO goes into the process constructor and Processar takes no arguments, so
                // each insert needs its own ProcessoCadastroAlerta instance.
                Retorno retornoAlerta = new ProcessoCadastroAlerta(Alerta).Processar();
                if (retornoAlerta.Sucesso)
                {
                    retorno.Sucesso = retornoAlerta.Sucesso;
                    retorno.Mensagem = "Alerta salvo com sucesso";
                }
                else
                {
                    // The process's own Mensagem is discarded; every failed insert reports this
                    // same text.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir alerta";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir alerta";
            }

            return retorno;

        }

        public Retorno AlterarAlerta(AlertaCadastroDTO AlertaDTO)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Unlike the insert, this hands the method's own retorno to ProcessoAlter. Both
                // branches below overwrite whatever Sucesso and Mensagem the process wrote into
                // it, while this method never touches its Data.
                Retorno retornoAlerta = new ProcessoCadastroAlerta(AlertaDTO).ProcessoAlter(retorno);
                if (retornoAlerta.Sucesso)
                {
                    retorno.Sucesso = retornoAlerta.Sucesso;
                    retorno.Mensagem = "Alerta salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao alterar alerta";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar alerta";
            }
            return retorno;

        }

    }
}
