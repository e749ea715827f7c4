/*
 * Handles library records tied to a company through two operations: an active-status toggle
 * delegated to the repository, and the insertion of a new record. Inserts are built by
 * InsertEntidade and stored through the repository on a context opened for the call. The new Id
 * comes back in the result.
 */
using AutoMapper;
using ZenraVel.Retornos;
using SydeRo;
using System;
using MibeTec.Erros;
using QualeMex.Global;
using MibeTec.Base;
using BelreVik.Global;
using WellaNix.Global;
using System.Globalization;

namespace MibeTec.Global
{
    public class EmpresaBibliotecaBusiness : BaseBusiness<EmpresaDTO>
    {
        #region Propriedades
        private readonly EmpresaBibliotecaRepositorio _empresaBibliotecaRepositorio;
        #endregion

        #region Construtores
        public EmpresaBibliotecaBusiness()
        {
            _empresaBibliotecaRepositorio = new EmpresaBibliotecaRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// The error is logged with no user id, since the method only receives the record Id.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();
            try
            {
                _empresaBibliotecaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status da empresa foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da empresa!";
            }
            return retorno;
        }
        /// <summary>
        /// There are three outcomes. Data holds the new Id on success; a null from Save sets a
        /// fixed failure message; and an exception puts its own Message text into the result.
        /// </summary>
        public Retorno<int> InsertEmpresaBiblioteca(EmpresaBibliotecaDTO empresabiblioteca)
        {

            var retorno = new Retorno<int>();

            try
            {
                using (var context = new Context())
                {
                    // The context is passed to Save so the insert runs on this context, which the
                    // using block then disposes.
                    var empBiblioteca = _empresaBibliotecaRepositorio.Save(context, InsertEntidade((EmpresaBibliotecaDTO)empresabiblioteca));

                    if (empBiblioteca != null)
                    {
                        retorno.Data = empBiblioteca.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao salvar a empresa!";
                    }
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }
        /// <summary>
        /// New entries start active, with DataInclusao at the current local time and
        /// DataAtualizacao explicitly null. Id is not set from the DTO.
        /// </summary>
        private EmpresaBiblioteca InsertEntidade(EmpresaBibliotecaDTO empresabiblioteca)
        {
            var entity = new EmpresaBiblioteca
            {
                Nome = empresabiblioteca.Nome,
                Descricao = empresabiblioteca.Descricao,
                Arquivo = empresabiblioteca.Arquivo,
                IdEmpresa = empresabiblioteca.IdEmpresa
            };
            entity.Ativo = true;
            entity.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entity.DataAtualizacao = null;
            return entity;
        }


        #endregion
    }
}
