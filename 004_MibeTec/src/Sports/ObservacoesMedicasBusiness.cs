/*
 * Handles the medical notes kept for a student, each tied to an optional disease id and a company.
 * The reads take entities from the repository and map them to ObservacoesMedicasDTO with
 * AutoMapper. InsertUpdateObservacoesMedicas uses the DTO's Id to choose between editing through
 * its own Context and inserting through the repository. Activation is handed to the repository.
 * Every method reports the outcome in a Retorno with a translated message and does not rethrow.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel;
using ZenraVel.Retornos;
using ZenraVel.Util;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class ObservacoesMedicasBusiness : BaseBusiness<ObservacoesMedicasDTO>
    {
        #region Atributos

        private readonly ObservacoesMedicasRepositorio _observacoesMedicasRepositorio;

        #endregion Atributos

        #region Construtor

        public ObservacoesMedicasBusiness()
        {
            _observacoesMedicasRepositorio = new ObservacoesMedicasRepositorio();
        }

        #endregion

        #region CRUD

        public Retorno<ObservacoesMedicasDTO> SelectObservacoesMedicasPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var ret = new Retorno<ObservacoesMedicasDTO>();

            try
            {
                // The repository returns the entity for this Id, and DynamicMap converts it by
                // matching member names.
                var entidade = _observacoesMedicasRepositorio.SelectObservacoesMedicasPorId(Id);
                ret.Data = Mapper.DynamicMap<ObservacoesMedicasDTO>(entidade);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }

        public Retorno<List<ObservacoesMedicasDTO>> SelectObservacoesMedicasPorAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            var ret = new Retorno<List<ObservacoesMedicasDTO>>();

            try
            {
                var lstEntidade = _observacoesMedicasRepositorio.SelectObservacoesMedicasPorAluno(IdAluno);
                // Returns all notes the repository finds for the student; the list is mapped as a
                // whole, without any filtering here.
                ret.Data = Mapper.DynamicMap<List<ObservacoesMedicasDTO>>(lstEntidade);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }


        /// <summary>
        /// Método para ativar e desativar a observacao medica
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno ret = new Retorno();
            try
            {
                // Activation state is toggled by the repository; the success message is the
                // generic record-saved term.
                _observacoesMedicasRepositorio.AtivarDesativar(Id);
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtRegistroCadastrado.ToString());
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Insert / Update das Observações Médicas
        /// </summary>
        /// <param name="ObservacoesMedicas"></param>
        /// <returns></returns>
        public Retorno InsertUpdateObservacoesMedicas(ObservacoesMedicasDTO ObservacoesMedicas)
        {
            var ret = new Retorno();
            try
            {
                using (var context = new SydeRo.Context())
                {
                    // The lookup runs before the branch, but the row it finds is used only on the
                    // update path.
                    var entidade = context.ObservacoesMedicas.FirstOrDefault(f => f.Id == ObservacoesMedicas.Id);
                    // A positive Id means update, and only the description, disease and update
                    // stamp change; the student and company stay as they were created.
                    if (ObservacoesMedicas.Id > 0)
                    {
                        entidade.Descricao = ObservacoesMedicas.Descricao;
                        entidade.IdDoenca = ObservacoesMedicas.IdDoenca;
                        entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        // This context is opened inside the method, so SaveChanges here commits
                        // only this edit.
                        context.SaveChanges();
                        ret.Sucesso = true;
                        // Messages in this method are translated with user 0 and the note's
                        // company, since the DTO's user is not used.
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObservacoesMedicas.IdEmpresa, Traducao.txtRegistroCadastrado.ToString());

                    }
                    else
                    {
                        // The insert goes through the repository's own Save, separate from the
                        // context opened above, and the new Id is returned in Data.
                        var entidadeObservacoesMedicas = _observacoesMedicasRepositorio.Save(InsertEntidade(ObservacoesMedicas));

                        ret.Data = entidadeObservacoesMedicas.Id;
                        ret.Sucesso = true;
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObservacoesMedicas.IdEmpresa, Traducao.txtRegistroCadastrado.ToString());
                    }

                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                // A failure is not logged; the caller gets only the translated error term for the
                // note's company.
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObservacoesMedicas.IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;

        }
        /// <summary>
        /// Inclui uma observacoes medicas
        /// </summary>
        /// <param name="ObservacoesMedicas"></param>
        /// <returns></returns>
        private ObservacoesMedicas InsertEntidade(ObservacoesMedicasDTO ObservacoesMedicas)
        {
            // Student and company are fixed at creation because the update path never changes
            // them; new notes always start active with the current local time.
            var entidade = new ObservacoesMedicas()
            {
                Descricao = ObservacoesMedicas.Descricao,
                IdDoenca = ObservacoesMedicas.IdDoenca,
                IdAluno = ObservacoesMedicas.IdAluno,
                IdEmpresa = ObservacoesMedicas.IdEmpresa,

            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        #endregion
    }
}
