/*
 * Loads regional rows and ties each one to its directorate and channel inside one transaction. For
 * every row SalvarRegional resolves the directorate and channel codes to ids within the same
 * company. It then reuses the active regional with that code or inserts a new one. Next it makes
 * sure an active directorate-regional link exists and calls DesativarDiretoriaRegionalAtivas for
 * that pair. All writes use the single Context opened in Processo. The first error sets
 * retorno.Sucesso false, stops the loop and makes Processo roll back. Any directorate or channel a
 * row names must already exist, or the load stops.
 */
using SydeRo;
using WellaNix.Base;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Global
{
    public class ProcessoCargaRegional : ProcessoGame
    {
        /// <summary>
        /// Holds the id of the regional handled in the current row, and the last one once the load
        /// ends. The link step below reads it.
        /// </summary>
        public int IdRegional { get; set; }

        private List<QualeMex.Global.CargaRegionalDTO> ListaRegional { get; set; }
        public override int IdIndicador { get => 0; set => value = 0; }
        public override DateTime DataReferencia { get => DateTime.Now; set => value = DateTime.Now; }
        public ProcessoCargaRegional(List<QualeMex.Global.CargaRegionalDTO> listaRegional)
        {
            this.ListaRegional = listaRegional;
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
                    // Salvando Auxiliares 
                    SalvarRegional(context, ListaRegional, retorno);
                    // Covers a failed insert and also the unknown-code cases, which return from
                    // SalvarRegional with retorno already set.
                    if(!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        public void SalvarRegional(Context context, List<QualeMex.Global.CargaRegionalDTO> listaRegional, Retorno retorno)
        {
            foreach (var Regional in listaRegional)
            {
                QualeMex.Global.RegionalCadastroDTO RegionalCadastro = new QualeMex.Global.RegionalCadastroDTO();
                RegionalCadastro.Codigo = Regional.Codigo;
                RegionalCadastro.Nome = Regional.Nome;
                RegionalCadastro.Descricao = Regional.Descricao;
                RegionalCadastro.Codigo = Regional.Codigo;
                RegionalCadastro.IdEmpresa = Regional.IdEmpresa;

                // An empty directorate code stores IdDiretoria 0. A code with no match in the
                // company stops the load and reports the code through retorno.
                if(!string.IsNullOrEmpty(Regional.Codigo_Diretoria))
                {
                    var diretoria = context.Diretorias.Where(s => s.Codigo == Regional.Codigo_Diretoria && s.IdEmpresa == Regional.IdEmpresa).FirstOrDefault();
                    if (diretoria == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Diretoria não encontrada: " + Regional.Codigo_Diretoria;
                        return;
                    }
                    RegionalCadastro.IdDiretoria = diretoria.Id;
                }
                else
                    RegionalCadastro.IdDiretoria = 0;

                // Same rule for the channel: empty code gives IdCanal 0, an unknown code stops the load.
                if(!string.IsNullOrEmpty(Regional.Codigo_Canal))
                {
                    var canal = context.Canals.Where(s => s.Codigo == Regional.Codigo_Canal && s.IdEmpresa == Regional.IdEmpresa).FirstOrDefault();
                    if (canal == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Canal não encontrado: " + Regional.Codigo_Canal;
                        return;
                    }
                    RegionalCadastro.IdCanal = canal.Id;
                }
                else
                    RegionalCadastro.IdCanal = 0;


                // Regionals are matched by company and Codigo, not by name as channels and
                // directorates are. A matching active regional is reused as found, and the row's
                // name, description and channel are not applied to it here.
                if (context.Regionals.Where(s => s.IdEmpresa == Regional.IdEmpresa && s.Codigo == Regional.Codigo && s.Ativo).Count() > 0)
                    IdRegional = context.Regionals.Where(s => s.IdEmpresa == Regional.IdEmpresa && s.Codigo == Regional.Codigo && s.Ativo).FirstOrDefault().Id;
                else
                {
                    Retorno<int> retornartotalizacaoItem = new RegionalBusiness().InsertRegionalCadastro(context, RegionalCadastro);
                    if(!retornartotalizacaoItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornartotalizacaoItem.Mensagem;
                        return;
                    }
                    // The new regional's id from Data becomes the id that the link check and
                    // insert below use.
                    IdRegional = retornartotalizacaoItem.Data;
                }

                // The check counts only an active link for this exact pair. A row with no
                // directorate code looks for, and may create, a link with IdDiretoria 0.
                if (context.DiretoriaRegionals.Where(s => s.IdDiretoria == RegionalCadastro.IdDiretoria && s.IdRegional == IdRegional && s.Ativo).Count() == 0)
                {
                    InsertDiretoriaRegional(context, RegionalCadastro, retorno, IdRegional);
                    if(!retorno.Sucesso)
                        return;
                }

                // Runs for every row with this row's directorate and regional ids, whether the
                // link was just inserted or already existed.
                new DiretoriaRegionalBusiness().DesativarDiretoriaRegionalAtivas(context, RegionalCadastro.IdDiretoria, IdRegional);
            }
        }
        /// <summary>
        /// Builds the link DTO from the resolved directorate id and the regional id, and saves it
        /// on the caller's Context. On failure it copies the message into retorno, so
        /// SalvarRegional returns and Processo rolls back.
        /// </summary>
        private void InsertDiretoriaRegional(Context context, QualeMex.Global.RegionalCadastroDTO regional, Retorno retorno, int idRegional)
        {
            QualeMex.Global.DiretoriaRegionalDTO DiretoriaRegional = new QualeMex.Global.DiretoriaRegionalDTO();
            DiretoriaRegional.IdDiretoria = regional.IdDiretoria;
            DiretoriaRegional.IdRegional = idRegional;
            Retorno<int> retornartotalizacaoItem = new DiretoriaRegionalBusiness().InsertDiretoriaRegionalCadastro(context, DiretoriaRegional);
            if (!retornartotalizacaoItem.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornartotalizacaoItem.Mensagem;
                return;
            }
        }
    }
}
