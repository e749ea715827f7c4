/*
 * Updates a Regional and keeps its link to a Diretoria current inside one database transaction.
 * Processo calls AlterarRegional, which updates the Regional, adds an active Diretoria-Regional
 * link only when none exists for that pair, and then calls DesativarDiretoriaRegionalAtivas.
 * Failures are reported through Sucesso and Mensagem on the shared Retorno, and Processo rolls
 * back when Sucesso is false and commits otherwise.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using System.Linq;

namespace MibeTec.Regionals
{
    public class ProcessoAlteracaoRegional : ProcessoGame
    {
        public int IdRegional { get; set; }
        private RegionalCadastroDTO Regional { get; set; }

        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        public override DateTime DataReferencia
        {
            get { return DateTime.Now; }
            set { }
        }

        public ProcessoAlteracaoRegional(RegionalCadastroDTO regional) : base()
        {
            this.Regional = regional;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    // Uses the Id already present on the DTO, not the IdRegional property of this
                    // class.
                    AlterarRegional(context, Regional, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        private void AlterarRegional(Context context, RegionalCadastroDTO Regional, Retorno retorno)
        {
            var retRegional = new RegionalBusiness().AlterarRegional(context, Regional);
            if (!retRegional.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retRegional.Mensagem;
                return;
            }

            // Runs only after the Regional update succeeded; if the link insert fails, the
            // deactivation below is skipped and Processo rolls back.
            AlterarRegionalDiretoria(context, Regional, retorno);
            if (!retorno.Sucesso)
            {
                return;
            }

            // Called with the DTO's IdDiretoria and Id; its result is not inspected, so it cannot
            // cause a rollback.
            new DiretoriaRegionalBusiness().DesativarDiretoriaRegionalAtivas(context, Regional.IdDiretoria, Regional.Id);
        }

        private void AlterarRegionalDiretoria(Context context, RegionalCadastroDTO Regional, Retorno retorno)
        {
            var DiretoriaRegionalDTO = new DiretoriaRegionalDTO();
            DiretoriaRegionalDTO.IdDiretoria = Regional.IdDiretoria;
            DiretoriaRegionalDTO.IdRegional = Regional.Id;

            // Inserts only when no active row exists for this Diretoria and Regional pair. For
            // example, a Regional that is already actively linked to the same Diretoria gets no
            // new row, which prevents duplicates when the Diretoria is unchanged.
            if (context.DiretoriaRegionals.Where(s => s.IdDiretoria == Regional.IdDiretoria && s.IdRegional == Regional.Id && s.Ativo).Count() == 0)
            {

                var retGestor = new DiretoriaRegionalBusiness().InsertDiretoriaRegionalCadastro(context, DiretoriaRegionalDTO);
                if (!retGestor.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retGestor.Mensagem;
                    return;
                }
            }

            
        }
    }
}
