/*
 * Loads a list of branch records into the database inside one transaction. Processo opens the
 * context and transaction. SalvarFilialUsuario then handles each record in turn: it resolves the
 * region code, reuses or creates the branch by company and name, and links the branch to its
 * region. Failures come back through the shared Retorno, and Processo rolls back on failure or
 * commits otherwise. IdFilial is shared state that each record overwrites.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Global
{
    public class ProcessoCargaFilial : ProcessoGame
    {
        #region PROPERTY

        /// <summary>
        /// Set once per record, so after a full run it holds the id of the last branch handled, and
        /// after a failure the id of the last branch resolved before it.
        /// </summary>
        public int IdFilial { get; set; }
        private List<CargaFilialDTO> ListaFilial { get; set; }

        /// <summary>
        /// Fixed values: IdIndicador always reads 0 and DataReferencia reads the current time on
        /// each access; both setters discard what they are given.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }

        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        #endregion

        #region CONSTRUTOR

        public ProcessoCargaFilial(List<CargaFilialDTO> listaFilial)
        {
            this.ListaFilial = listaFilial;
        }

        #endregion

        #region METODOS

        /// <summary>
        /// Performs no check and leaves retorno as it is.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                //Iniciando Transacao
                using (var trans = context.Database.BeginTransaction())
                {
                    //Carga de filiais
                    SalvarFilialUsuario(context, ListaFilial, retorno);
                    // The load stops at the first failing record, so this rollback also discards
                    // rows already written for earlier records in the list.
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    //Confirmando Transacao
                    trans.Commit();
                }
            }

            return;
        }

        /// <summary>
        /// Writes through the given context without committing, so the caller must own the
        /// transaction. It returns at the first failure with retorno.Sucesso false and a message;
        /// an empty list changes nothing and leaves retorno untouched.
        /// </summary>
        public void SalvarFilialUsuario(Context context, List<CargaFilialDTO> listaFilial, Retorno retorno)
        {
            foreach (var Filial in listaFilial)
            {
                FilialCadastroDTO FilialCadastro = new FilialCadastroDTO();
                FilialCadastro.Codigo = Filial.Codigo;
                FilialCadastro.Nome = Filial.Nome;
                FilialCadastro.Descricao = Filial.Descricao;
                FilialCadastro.Codigo = Filial.Codigo;
                FilialCadastro.IdEmpresa = Filial.IdEmpresa;
                if (!string.IsNullOrEmpty(Filial.Codigo_Regional))
                {
                    // A Codigo_Regional that matches no region of this company fails the load and
                    // leads to the rollback in Processo.
                    var regional = context.Regionals.Where(s => s.Codigo == Filial.Codigo_Regional && s.IdEmpresa == Filial.IdEmpresa).FirstOrDefault();
                    if (regional == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Regional não encontrada: " + Filial.Codigo_Regional;
                        return;
                    }
                    FilialCadastro.IdRegional = regional.Id;
                }
                else
                {
                    // Records with no region code get IdRegional 0, and the link lookup and insert
                    // below then run with region 0.
                    FilialCadastro.IdRegional = 0;
                }

                //Inserindo filial caso não exista
                if (context.Filials.Where(s => s.IdEmpresa == Filial.IdEmpresa && s.Nome == Filial.Nome && s.Ativo).Count() > 0)
                    IdFilial = context.Filials.Where(s => s.IdEmpresa == Filial.IdEmpresa && s.Nome == Filial.Nome && s.Ativo).FirstOrDefault().Id;
                else
                {
                    // Reached only when no active branch with the same company and name exists; an
                    // existing match is reused as is, and this record's code and description are
                    // not written to it.
                    Retorno<int> retornoFilial = new FilialBusiness().InsertFilialCadastro(context, FilialCadastro);
                    if (!retornoFilial.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoFilial.Mensagem;
                        return;
                    }
                    IdFilial = retornoFilial.Data;
                }

                //Validando se precisa relacionar com a regional a filial
                if (context.RegionalFilials.Where(s => s.IdRegional == FilialCadastro.IdRegional && s.IdFilial == IdFilial && s.Ativo).Count() == 0)
                {
                    //Inserindo regional filial
                    InsertRegionalFilial(context, FilialCadastro, retorno, IdFilial);
                    // InsertRegionalFilial has already set the failure message, so only the early
                    // return is needed here.
                    if (!retorno.Sucesso)
                    {
                        return;
                    }
                }

                //DESATIVANDO REGIONAL FILIAL
                new RegionalFilialBusiness().DesativarRegionalFilialAtivas(context, FilialCadastro.IdRegional, IdFilial);
            }
        }

        /// <summary>
        /// Builds the link from filial.IdRegional and idFilial. On failure it copies the business
        /// message into retorno; on success retorno is left untouched.
        /// </summary>
        private void InsertRegionalFilial(Context context, FilialCadastroDTO filial, Retorno retorno, int idFilial)
        {
            RegionalFilialDTO regionalFilial = new RegionalFilialDTO();
            regionalFilial.IdRegional = filial.IdRegional;
            regionalFilial.IdFilial = idFilial;
            Retorno<int> retornoRegionalFilial = new RegionalFilialBusiness().InsertRegionalFilialCadastro(context, regionalFilial);
            if (!retornoRegionalFilial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoRegionalFilial.Mensagem;
                return;
            }
        }

        #endregion
    }
}
