/*
 * Writes one audit record holding before and after values for a user, company and functionality,
 * and returns its new Id. Each call opens and disposes its own Context, so the record is saved
 * apart from any transaction the caller holds.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Auditorias;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Auditorias;
using System;
using System.Globalization;

namespace MibeTec.Auditorias
{
    public class AuditoriaBusiness : BaseBusiness<AuditoriaDTO>
    {
        private readonly AuditoriaRepositorio _auditoriaRepositorio;

        public AuditoriaBusiness()
        {
            _auditoriaRepositorio = new AuditoriaRepositorio();
        }

        public Retorno<int> InsertAuditoria(AuditoriaDTO auditoria)
        {
            var retorno = new Retorno<int>();

            using (var context = new Context())
            {
                try
                {
                    var result = _auditoriaRepositorio.Save(context, InsertEntidade(auditoria));

                    // A null result from Save and a thrown exception both give Sucesso = false,
                    // with slightly different messages.
                    if (result != null)
                    {
                        retorno.Data = result.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao incluir auditoria";
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao incluir auditoria!";
                }
            }

            return retorno;
        }
        
        private Auditoria InsertEntidade(AuditoriaDTO auditoria)
        {
            var a = new Auditoria()
            {
                Antes = auditoria.Antes,
                Depois = auditoria.Depois,
                IdUsuario = auditoria.IdUsuario,
                IdEmpresa = auditoria.IdEmpresa,
                IdFuncionalidade = auditoria.IdFuncionalidade
            };

            a.Ativo = true;
            // Convert.ToDateTime returns the DateTime unchanged, so the stamp is the local current
            // time, and DataAtualizacao stays null on insert.
            a.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            a.DataAtualizacao = null;
            
            return a;            
        }
    }
}
