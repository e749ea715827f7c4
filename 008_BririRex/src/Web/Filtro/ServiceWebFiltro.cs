/*
 * Serves a set of filter lookups through a service contract. Each method is a thin wrapper: it
 * forwards its identifiers to a new FiltroUnicoBusiness instance and repackages the answer in a
 * fresh Retorno<List<FiltroUnicoDTO>>. On a successful business result only the Data list is
 * copied across; on a failed one only the Sucesso flag and Mensagem are copied. Any exception
 * thrown while calling or reading the business result is swallowed and turned into a failed result
 * with a fixed message. The class has no fields, so calls share no state and need no particular
 * order, and the method bodies differ only in which business method they call and which arguments
 * they pass.
 */
using System;
using System.Collections.Generic;
using QualeMex.Filtro;
using ZenraVel.Retornos;
using System.ServiceModel.Activation;
using MibeTec.Filtro;

namespace BririRex.Web.Filtro
{
    /// <summary>
    /// The attribute makes WCF require ASP.NET compatibility mode. The hosting configuration must
    /// enable that mode or the service fails to activate, and in that mode requests run through the
    /// ASP.NET pipeline with HttpContext available.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class ServiceWebFiltro : IServiceWebFiltro
    {
        #region IServiceWebFiltro Members

        /// <summary>
        /// Passes all four arguments to the business layer unchanged, including the IdEmpresas
        /// array. Nothing is validated here, so a null or empty array reaches FiltroUnicoBusiness
        /// as given and is handled there.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroBandeira(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            // A new result object is built instead of returning the business one, so only the
            // fields chosen below reach the caller. Any field this method leaves unassigned keeps
            // whatever default Retorno gives a fresh instance.
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            // The try covers both the call and the reads of its result. If the business method
            // returned null, reading retorno.Sucesso would throw NullReferenceException and end up
            // in the catch below with the generic message.
            try
            {
                // A FiltroUnicoBusiness instance is created for this single call and dropped
                // afterwards, so nothing carries over between requests through it.
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroBandeira(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    // On success only Data is copied. Sucesso is not assigned, so the caller sees
                    // the value a new Retorno starts with, and any Mensagem the business layer set
                    // is dropped.
                    _retorno.Data = retorno.Data;
                }
                else 
                {
                    // On failure the flag and message are forwarded but Data is not, so a list
                    // attached to a failed business result never reaches the caller. Example: a
                    // business result with Sucesso false and Mensagem "X" yields Sucesso false and
                    // Mensagem "X" here, with Data left at its initial value.
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception is caught, including one raised inside the business layer. Its
                // type and text are discarded, so the caller cannot tell causes apart and gets
                // only the fixed message below.
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            // Construction of _retorno sits outside the try, so an exception from the Retorno
            // constructor itself would propagate. Otherwise this object is returned on every path
            // and is never null.
            return _retorno;
        }

        /// <summary>
        /// Same wrapping as SelectFiltroBandeira, but it calls the business layer's
        /// SelectFiltroCargo. The IdEmpresas array is again passed on without any check.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCargo(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroCargo(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    // Sucesso is copied rather than set to false. The else branch runs only when
                    // it is false, so the caller still receives false.
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // A thrown exception and a business-reported failure both give Sucesso false; only
                // Mensagem shows which one happened.
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// No IdEmpresas array is accepted here. Only the company, user and IdTipoCargo identifiers
        /// are forwarded, as given, to the business call.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroCategoria(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    // Only the list crosses over. Any message the business layer attached to a
                    // successful result is not visible to the caller.
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Takes the same three identifiers as SelectFiltroCategoria and wraps the result the same
        /// way. The only difference is the business method it calls.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCategoriaSports(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroCategoriaSports(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // The fixed message replaces whatever the exception said, so the text is identical
                // whatever was thrown.
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Forwards all four arguments, including the IdEmpresas array, to the business layer's
        /// SelectFiltroCliente. The result is mapped by the same success and failure rules as the
        /// methods above.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroCliente(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    // The business failure message is passed through untouched, so its wording
                    // comes from FiltroUnicoBusiness and not from this service.
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Four-argument lookup: IdEmpresas goes to the business layer's SelectFiltroDiretoria with
        /// no null or length check here.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroDiretoria(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroDiretoria(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // Exceptions are not rethrown or logged in this method, so the caller sees only a
                // failed Retorno.
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup that forwards company, user and IdTipoCargo to the business
        /// layer's SelectFiltroEscola.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroEscola(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroEscola(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup backed by the business layer's SelectFiltroFamilia. It follows the
        /// same copy rules: Data on success, Sucesso and Mensagem on failure.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFamilia(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroFamilia(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Four-argument lookup. The IdEmpresas array reaches the business layer's
        /// SelectFiltroFilial exactly as the caller sent it.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFilial(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroFilial(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    // An empty list returned with success is passed on as success; an empty result
                    // is not treated as a failure here.
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroMarca.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroMarca(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroMarca(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroProduto.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroProduto(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroProduto(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Takes the same three identifiers as SelectFiltroProduto, but calls the business layer's
        /// SelectFiltroProdutoSports instead.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroProdutoSports(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroProdutoSports(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroAluno.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroAluno(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroAluno(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Four-argument lookup. The company array is handed unchanged to the business layer's
        /// SelectFiltroRede.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroRede(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroRede(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Four-argument lookup. The company array is handed unchanged to the business layer's
        /// SelectFiltroRegional.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroRegional(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroRegional(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // As in the other lookups, catching the base Exception type means no failure
                // inside the try leaves this method as an exception.
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroSubCategoria.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroSubCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroSubCategoria(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Four-argument lookup backed by the business layer's SelectFiltroUsuario. IdUsuario and
        /// IdEmpresas are both forwarded as given.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroUsuario(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroUsuario(IdEmpresa, IdUsuario, IdTipoCargo, IdEmpresas);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroFormulario.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFormulario(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroFormulario(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroTipoProdutoLead.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroTipoProdutoLead(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroTipoFaseLead.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoFaseLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroTipoFaseLead(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroTipoOrigemLead.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoOrigemLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroTipoOrigemLead(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's
        /// SelectFiltroTipoOpcaoProdutoLead.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoOpcaoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroTipoOpcaoProdutoLead(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroTipoCliente. It
        /// takes no company array, unlike SelectFiltroCliente.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroTipoCliente(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroPredio.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroPredio(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroPredio(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroCronograma. Only
        /// its exception message differs from its siblings.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCronograma(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroCronograma(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                // This catch sets a different message text from the one the other lookups use. A
                // caller that matches failures by exact text must allow for both strings.
                _retorno.Mensagem = "Erro ao retornoar Filtro!";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroCNPJ.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroCNPJ(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroCNPJ(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }
        
        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroTagQRCode.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroTagQRCode(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroTagQRCode(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Takes only the company and user identifiers. No IdTipoCargo is passed, so the business
        /// lookup cannot vary by it through this entry point.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroLocais(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                // The business call receives two arguments here, matching this method's narrower
                // signature.
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroLocais(IdEmpresa, IdUsuario);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Three-argument lookup forwarding to the business layer's SelectFiltroAmbiente.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroAmbiente(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroAmbiente(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Takes the same three identifiers as SelectFiltroFormulario, but calls the business
        /// layer's SelectFiltroFormularioFacilities.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroFormularioFacilities(int IdEmpresa, int IdUsuario, int IdTipoCargo)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroFormularioFacilities(IdEmpresa, IdUsuario, IdTipoCargo);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        /// <summary>
        /// Like SelectFiltroLocais, this takes only the company and user identifiers and forwards
        /// just those two to the business layer's SelectFiltroResponsavel.
        /// </summary>
        public Retorno<List<FiltroUnicoDTO>> SelectFiltroResponsavel(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<FiltroUnicoDTO>> _retorno = new Retorno<List<FiltroUnicoDTO>>();

            try
            {
                Retorno<List<FiltroUnicoDTO>> retorno = new FiltroUnicoBusiness().SelectFiltroResponsavel(IdEmpresa, IdUsuario);

                if (retorno.Sucesso)
                {
                    _retorno.Data = retorno.Data;
                }
                else
                {
                    _retorno.Sucesso = retorno.Sucesso;
                    _retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                _retorno.Sucesso = false;
                // The same fixed message as most of the other lookups is returned, so a failure
                // here reads the same to the caller as a failure in those.
                _retorno.Mensagem = "Erro ao retornar filtro";
            }

            return _retorno;
        }

        #endregion
    }
}
