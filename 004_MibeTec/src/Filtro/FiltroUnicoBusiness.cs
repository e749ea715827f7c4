/*
 * Wraps each filter query of one repository in a uniform result envelope, so callers get a
 * Retorno<List<FiltroUnicoDTO>> instead of an exception. Every public method builds a fresh
 * Retorno, passes its arguments unchanged to the repository method of the same name, and stores
 * the returned list in Data. If that call throws, the method sets Sucesso to false and Mensagem to
 * one fixed text, then returns the envelope without the exception. The repository is created once
 * in the constructor and is the only state the methods share, so the methods can be called in any
 * order.
 */
using QualeMex.Filtro;
using ZenraVel.Retornos;
using BelreVik.Filtro;
using System;
using System.Collections.Generic;

namespace MibeTec.Filtro
{
    /// <summary>
    /// Derives from BaseBusiness closed over BaseDTO, yet every method here returns lists of
    /// FiltroUnicoDTO, and no member of the base type is used inside this class.
    /// </summary>
    public class FiltroUnicoBusiness : Base.BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Created once per business instance and reused by every query method. Because it is
        /// readonly, it cannot be replaced after construction, and any state it keeps lasts as long
        /// as this object.
        /// </summary>
        private readonly FiltroUnicoRepositorio _repositorio;

        /// <summary>
        /// Parameterless, so the repository cannot be passed in. Each new instance builds its own
        /// FiltroUnicoRepositorio, and an exception from that constructor reaches the caller
        /// directly because it is outside any try block.
        /// </summary>
        public FiltroUnicoBusiness()
        {
            _repositorio = new FiltroUnicoRepositorio();
        }

        /// <summary>
        /// Takes an array of company ids besides the single IdEmpresa. The array is passed on
        /// without a null or empty check, so the repository alone decides how those cases behave.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroBandeira(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            // A new envelope per call keeps repeated or concurrent calls from sharing result
            // state. Only Data, Sucesso and Mensagem are touched afterwards.
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                // On success only Data is assigned. Sucesso and Mensagem keep whatever values
                // Retorno starts with, so callers must read the flag rather than assume this
                // method set it.
                retorno.Data = _repositorio.SelectFiltroBandeira(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                // Any exception type ends up here. The exception object is not captured, so its
                // message and stack trace are neither returned nor logged by this method.
                retorno.Sucesso = false;
                // Every method in this class uses this same text, so the message alone does not
                // show which filter failed.
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            // Returned on both paths, so repository failures never escape as exceptions. When the
            // repository call throws, Data is never assigned by this method.
            return retorno;
        }

        /// <summary>
        /// Same parameter shape as SelectFiltroBandeira, including the IdEmpresas array, and the
        /// same envelope handling. Only the repository method it reaches differs.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCargo(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroCargo(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes no IdEmpresas array. Any scoping for this filter rests on IdEmpresa, IdUsuario and
        /// IdTipoCargo as the repository reads them.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroCategoria(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Calls a repository method separate from SelectFiltroCategoria's, with identical
        /// arguments. A change to one repository method does not affect the other wrapper.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCategoriaSports(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroCategoriaSports(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// One of the filters that forward IdEmpresas. Arguments are passed by position, so adding
        /// or reordering a parameter here requires the matching repository signature to change as
        /// well.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroCliente(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                // Example: if the repository throws for IdEmpresa 5, the caller receives Sucesso
                // false, the fixed Mensagem, and a Data value this call never assigned.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroDiretoria(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                // Arguments are forwarded in the order they are received. Because the first three
                // are all int, swapping IdUsuario and IdTipoCargo would still compile and silently
                // query with the wrong values.
                retorno.Data = _repositorio.SelectFiltroDiretoria(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Three-int pattern. Nothing validates the ids here; zero or negative values go straight
        /// to the repository.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroEscola(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroEscola(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFamilia(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroFamilia(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// The try block covers only the repository call and the Data assignment, so those are the
        /// only steps whose failure is turned into the error envelope.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFilial(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroFilial(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroMarca(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroMarca(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// The Produto and ProdutoSports wrappers reach separate repository methods with identical
        /// arguments, like the Categoria pair above.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroProduto(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroProduto(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroProdutoSports(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroProdutoSports(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroAluno(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                // The list from the repository is stored as returned. This method does not sort,
                // deduplicate or filter it.
                retorno.Data = _repositorio.SelectFiltroAluno(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Rede and Regional both forward the IdEmpresas array alongside the three single ids,
        /// following the Bandeira pattern exactly.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroRede(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroRede(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroRegional(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroRegional(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroSubCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroSubCategoria(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Four-argument wrapper like Cliente and Filial. IdUsuario is forwarded as received, with
        /// no check against any other argument.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroUsuario(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroUsuario(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// SelectFiltroFormulario and SelectFiltroFormularioFacilities call distinct repository
        /// methods with the same three ints, so each must be changed on its own.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFormulario(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroFormulario(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// The four Lead wrappers share one shape and one error text. A caller that fetches several
        /// of them must check Sucesso on each envelope separately, because one failure does not
        /// affect the others.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroTipoProdutoLead(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoFaseLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroTipoFaseLead(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Same behaviour as the neighbouring Lead wrappers. The missing space in the parameter
        /// list does not affect the arguments passed on.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoOrigemLead(int IdEmpresa,int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroTipoOrigemLead(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoOpcaoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroTipoOpcaoProdutoLead(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroTipoCliente(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Three-int wrapper. A failure here returns the shared message, so a caller cannot tell it
        /// apart from any other filter's failure by text alone.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroPredio(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroPredio(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCronograma(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroCronograma(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards the same three ints as the other plain filters. This layer builds no query, so
        /// any format handling of the returned entries lives in the repository.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCNPJ(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroCNPJ(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Same envelope handling. When the repository returns normally, whatever list it yields,
        /// even an empty one, becomes Data unchanged.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTagQRCode(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroTagQRCode(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes only IdEmpresa and IdUsuario. No cargo type is forwarded, so any narrowing by role
        /// for this filter can only come from the repository using these two values.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroLocais(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroLocais(IdEmpresa, IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Three-int wrapper. Its catch block mirrors every other method's, so changing the error
        /// handling means editing each method one by one.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroAmbiente(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroAmbiente(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFormularioFacilities(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroFormularioFacilities(IdEmpresa, IdUsuario, IdTipoCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            return retorno;
        }

        /// <summary>
        /// Like SelectFiltroLocais, forwards just two ids, and it handles failures with the same
        /// fixed message as the other wrappers.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroResponsavel(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                retorno.Data = _repositorio.SelectFiltroResponsavel(IdEmpresa, IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filtro!";
            }

            // Callers should tell a failure from an empty result by Sucesso rather than by Data,
            // because after a failure Data holds only Retorno's initial value.
            return retorno;
        }
    }
}
