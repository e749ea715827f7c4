/*
 * Records a terms acceptance for a student and responsible pair, writing it at most once while an
 * active record exists for that exact pair. InsertAceiteTermosSports calls ValidaDuplicidade with
 * both ids first. Only when no active match is found does it map the DTO through InsertEntidade
 * and pass the entity to the repository's Save with the Context it opened. A match already on file
 * is reported as success without writing. A null from Save, or any exception, yields a failed
 * Retorno with the same generic error message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class AceiteTermosSportsBusiness : BaseBusiness<AceiteTermosSportsDTO>
    {
        AceiteTermosSportsRepositorio _aceiteTermosSportsRepositorio;
        public AceiteTermosSportsBusiness()
        {
            _aceiteTermosSportsRepositorio = new AceiteTermosSportsRepositorio();
        }
        public Retorno InsertAceiteTermosSports(AceiteTermosSportsDTO AceiteTermosSports)
        {
            Retorno retorno = new Retorno();

            using (Context context = new Context())
            {
                try
                {
                    // The duplicate check uses its own Context, separate from the one used for
                    // saving below.
                    if (!ValidaDuplicidade(AceiteTermosSports.IdAluno, AceiteTermosSports.IdResponsavel))
                    {
                        // Save's return value decides the outcome: null means the row was not
                        // stored.
                        if(this._aceiteTermosSportsRepositorio.Save(context, InsertEntidade(AceiteTermosSports)) != null)
                        {
                            retorno.Sucesso = true;
                            retorno.Mensagem = "Termos aceitos com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Ocorreu um erro ao salvar o aceite dos termos";
                        }

                    }
                    else
                    {
                        // An existing active acceptance for the pair counts as success, so
                        // repeated submissions are harmless to callers.
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Termos aceitos com sucesso!";

                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o aceite dos termos";
                }
            }

            return retorno;
        }
        private AceiteTermosSports InsertEntidade(AceiteTermosSportsDTO AceiteTermosSports)
        {
            // Both ids are copied as nullable values. The row is always created active with the
            // current local time, and the pt-br provider does not alter that DateTime.
            AceiteTermosSports aceiteTermosSportsEntidade = new AceiteTermosSports()
            {
                IdAluno = AceiteTermosSports.IdAluno,
                IdResponsavel = AceiteTermosSports.IdResponsavel,
                IP = AceiteTermosSports.IP,
                ImeiPrimario = AceiteTermosSports.ImeiPrimario,
                ImeiSecundario = AceiteTermosSports.ImeiSecundario,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return aceiteTermosSportsEntidade;
        }
        private bool ValidaDuplicidade(int? IdAluno, int? IdResponsavel)
        {
            bool verificador = false;
            using (Context context = new Context())
            {
                // A duplicate needs the same student, the same responsible and an active row. The
                // same student with a different responsible, or an inactive earlier row, does not
                // block a new insert.
                if(context.AceiteTermosSports.Where(f=> f.IdAluno == IdAluno && f.IdResponsavel == IdResponsavel && f.Ativo).ToList().Count() > 0)
                {
                    verificador = true;

                }
            }

            return verificador;

        }
    }
}
