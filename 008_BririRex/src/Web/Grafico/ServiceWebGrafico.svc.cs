/*
 * Exposes dashboard and chart queries as service operations. Each one passes its filters unchanged
 * to GraficosPadraoBusiness or GraficosPesquisaBusiness and repackages the result. Every method
 * takes the same path: build an empty Retorno, create a fresh business instance, call the method
 * of the same name with the same arguments in the same order, then copy Data on success or Sucesso
 * and Mensagem on failure. Any exception from the business layer is caught and turned into a
 * failed Retorno with a fixed message. No fields or state are shared between calls, so the
 * operations can be called in any order.
 */
using MibeTec.Graficos;
using QualeMex;
using QualeMex.Graficos;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web.UI;
using SydeRo;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {
        /// <summary>
        /// Facilities indicator summary, returned as a single DTO rather than a list. The filter
        /// list matches SelectMetaRealHierarquiaFacilitiesDash, so the two can be fed the same
        /// filter set.
        /// </summary>
        public Retorno<IndicadoresFacilitiesDashDTO> SelectIndicadoresFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            // retorno is a separate object from the business result. The caller sees only what is
            // copied into it below, so a new member added to Retorno must also be copied here or
            // it will never reach the caller.
            Retorno<IndicadoresFacilitiesDashDTO> retorno = new Retorno<IndicadoresFacilitiesDashDTO>();
            try
            {
                // Arguments are passed by position. IdRegional, IdFilial, IdFormulario,
                // IdFacilitiesCronograma, IdPredio, IdAmbiente and IdEmpresas are all int[], so
                // swapping any two still compiles and silently filters on the wrong dimension. The
                // business object is created for this call only and is not reused.
                Retorno<IndicadoresFacilitiesDashDTO> ret = new GraficosPadraoBusiness().SelectIndicadoresFacilitiesDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, IdFacilitiesCronograma, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
                // On success only Data is copied. Sucesso and Mensagem keep whatever a newly
                // constructed Retorno holds, so any message the business layer attached to a
                // successful result is dropped.
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    // On failure Data is not copied, so the caller gets the default Data even if
                    // the business layer partly filled one in.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception is caught without a variable, so its type, message and stack trace
                // go no further. The caller sees only Sucesso false and the fixed text.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            // Every path ends here. A business failure or exception never reaches the caller as a
            // throw, so callers must check Sucesso before using Data.
            return retorno;
        }

        /// <summary>
        /// Visited-stores list. Here the single IdUsuario comes after the IdUsuarios array, while
        /// several methods below put IdUsuario second. Take the order from each signature, not from
        /// a neighbouring method.
        /// </summary>
        public Retorno<List<LojasVisitadasDTO>> SelectLojasVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LojasVisitadasDTO>> retorno = new Retorno<List<LojasVisitadasDTO>>();
            try
            {
                // DataInicio and DataTermino are both DateTime and are forwarded in that order.
                // Swapping them compiles, and the business layer then receives a start later than
                // the end.
                Retorno<List<LojasVisitadasDTO>> ret = new GraficosPadraoBusiness().SelectLojasVisitadas(IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, IdUsuario, DataInicio, DataTermino);
                // Returns the business list reference itself, not a copy. A caller that changes
                // the list changes the object the business layer built.
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Same parameters and the same DTO type as SelectLojasVisitadas. Only the business method
        /// called differs, so the not-visited logic lives entirely in GraficosPadraoBusiness.
        /// </summary>
        public Retorno<List<LojasVisitadasDTO>> SelectLojasNaoVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LojasVisitadasDTO>> retorno = new Retorno<List<LojasVisitadasDTO>>();
            try
            {
                // IdEmpresa and IdUsuario are both int but sit at the first and tenth positions.
                // Passing the logged-in user where the company id belongs would compile unnoticed.
                Retorno<List<LojasVisitadasDTO>> ret = new GraficosPadraoBusiness().SelectLojasNaoVisitadas(IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The same fixed text is set in the other hierarchy and store methods, so the
                // method that was called identifies which query failed.
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Hierarchy goal-versus-actual without an IdDiretoria filter. IdUsuario is second here,
        /// right after IdEmpresa, unlike the visited-store methods.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDashFendaren(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                // Eight arguments between IdUsuario and DataInicio are int[] in the order
                // IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios.
                // Keeping this order aligned with the business signature is the only thing that
                // keeps each filter on its own dimension.
                Retorno<List<JustificativaDashDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealHierarquiaDashFendaren(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Form-based variant. It filters only by regional, branch and IdFormulario, with no
        /// network, banner, client or role arrays.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                // Has seven arguments: two int, three int[] and two DateTime. Only the three
                // arrays can be null, and how null is treated is left entirely to the business
                // layer.
                Retorno<List<JustificativaDashDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealHierarquiaDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Subordinate drill-down. A single IdSuperior replaces the regional and branch arrays. It
        /// sits between IdUsuario and IdFormulario, and because it and IdUsuario are both int, the
        /// compiler does not catch an exchange of the two.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                // Forwards IdSuperior in third position, matching the business method. The
                // returned list has the same DTO type as the top-level hierarchy call, so one
                // chart can show either level.
                Retorno<List<JustificativaDashDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealHierarquiaDashSubordinados(IdEmpresa, IdUsuario, IdSuperior, IdFormulario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// External-request adherence. It takes the full filter set with IdDiretoria, and IdUsuario
        /// comes second rather than after IdUsuarios.
        /// </summary>
        public Retorno<List<AderenciaSolicitacaoExternaDTO>> SelectAderenciaSolicitacaoExterna(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AderenciaSolicitacaoExternaDTO>> retorno = new Retorno<List<AderenciaSolicitacaoExternaDTO>>();
            try
            {
                // Ten filter arguments of type int[] run from IdDiretoria to IdUsuarios. The
                // business method expects exactly this order.
                Retorno<List<AderenciaSolicitacaoExternaDTO>> ret = new GraficosPadraoBusiness().SelectAderenciaSolicitacaoExterna(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Cube variant with a signature and DTO identical to SelectAderenciaSolicitacaoExterna.
        /// Only the business method differs, so callers can switch between them without changing
        /// arguments.
        /// </summary>
        public Retorno<List<AderenciaSolicitacaoExternaDTO>> SelectAderenciaSolicitacaoExternaCubos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AderenciaSolicitacaoExternaDTO>> retorno = new Retorno<List<AderenciaSolicitacaoExternaDTO>>();
            try
            {
                // Forwards the same argument list as the non-cube call. A filter added to one of
                // the pair has to be added to the other if they are meant to stay interchangeable.
                Retorno<List<AderenciaSolicitacaoExternaDTO>> ret = new GraficosPadraoBusiness().SelectAderenciaSolicitacaoExternaCubos(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Facilities hierarchy list. Its parameter list is identical to
        /// SelectIndicadoresFacilitiesDash, but it returns JustificativaDashDTO rows instead of a
        /// single indicator DTO.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                // IdEmpresas comes last, after the date range and the building and room arrays. It
                // is a different parameter from the int IdEmpresa passed first.
                Retorno<List<JustificativaDashDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealHierarquiaFacilitiesDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, IdFacilitiesCronograma, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Facilities subordinate drill-down. It mirrors SelectMetaRealHierarquiaDashSubordinados
        /// but adds IdEmpresas at the end.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaFacilitiesDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                // IdEmpresas is forwarded after DataTermino, so its position differs from
                // IdFormulario even though both are int[].
                Retorno<List<JustificativaDashDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealHierarquiaFacilitiesDashSubordinados(IdEmpresa, IdUsuario, IdSuperior, IdFormulario, DataInicio, DataTermino, IdEmpresas);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }
            return retorno;
        }


        /// <summary>
        /// Goal-versus-actual per client. All four parameters are value types, so none can arrive
        /// null, and the business layer receives only company, user and date range.
        /// </summary>
        public Retorno<List<MetaRealClienteDTO>> SelectMetaRealCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<MetaRealClienteDTO>> retorno = new Retorno<List<MetaRealClienteDTO>>();
            try 
            {
                // Unlike the hierarchy calls, there are no array filters here, so the result scope
                // depends only on IdEmpresa, IdUsuario and the two dates.
                Retorno<List<MetaRealClienteDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The text differs from the hierarchy methods above. The two plain
                // goal-versus-actual methods share it.
                retorno.Mensagem = "erro ao retornar Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Facilities goal-versus-actual. It adds an IdEmpresas array after the dates, beside the
        /// single IdEmpresa.
        /// </summary>
        public Retorno<List<MetaRealFacilitiesDTO>> SelectMetaRealFacilities(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<List<MetaRealFacilitiesDTO>> retorno = new Retorno<List<MetaRealFacilitiesDTO>>();
            try
            {
                // Mirrors SelectMetaRealCliente except for IdEmpresas and the DTO type, which here
                // is MetaRealFacilitiesDTO.
                Retorno<List<MetaRealFacilitiesDTO>> ret = new GraficosPadraoBusiness().SelectMetaRealFacilities(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdEmpresas);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Meta Real";
            }

            return retorno;
        }


        /// <summary>
        /// From here most methods use GraficosPesquisaBusiness. In this group IdUsuario is an int[]
        /// of users to filter, not a single int, and IdFormulario is a single int.
        /// </summary>
        public Retorno<TotalPrecoProdutoLojaDTO> SelectPrecoProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalPrecoProdutoLojaDTO> retorno = new Retorno<TotalPrecoProdutoLojaDTO>();
            try
            {
                // The argument order is IdEmpresa, IdFormulario, then the IdRede, IdCliente and
                // IdUsuario arrays, then the dates. IdRede and IdCliente are adjacent int[], so an
                // exchange of the two compiles.
                Retorno<TotalPrecoProdutoLojaDTO> ret = new GraficosPesquisaBusiness().SelectPrecoProdutoLoja(IdEmpresa, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Shared by every GraficosPesquisaBusiness indicator method in this group, so it
                // does not say which indicator failed.
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters and the same business class as SelectPrecoProdutoLoja. The returned total
        /// DTO differs.
        /// </summary>
        public Retorno<TotalPresencaProdutoLojaDTO> SelectPresencaProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalPresencaProdutoLojaDTO> retorno = new Retorno<TotalPresencaProdutoLojaDTO>();
            try
            {
                // A single DTO comes back, not a list. On failure Data stays at the default for
                // TotalPresencaProdutoLojaDTO.
                Retorno<TotalPresencaProdutoLojaDTO> ret = new GraficosPesquisaBusiness().SelectPresencaProdutoLoja(IdEmpresa, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Store-space totals. The parameter shape is identical to the price and presence methods
        /// above.
        /// </summary>
        public Retorno<TotalEspacoLojaDTO> SelectEspacoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalEspacoLojaDTO> retorno = new Retorno<TotalEspacoLojaDTO>();
            try
            {
                // Follows the same positional order as the other two survey totals. A change to
                // that shared order has to be made in all three call sites.
                Retorno<TotalEspacoLojaDTO> ret = new GraficosPesquisaBusiness().SelectEspacoLoja(IdEmpresa, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Promotion totals. Unlike the three methods above, it takes no IdFormulario, so IdRede
        /// directly follows IdEmpresa.
        /// </summary>
        public Retorno<TotalPromocaoLojaDTO> SelectPromocaoLoja(int IdEmpresa, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalPromocaoLojaDTO> retorno = new Retorno<TotalPromocaoLojaDTO>();
            try
            {
                // Six arguments are forwarded. Because the form parameter is missing, code copied
                // from SelectEspacoLoja would shift every array one place.
                Retorno<TotalPromocaoLojaDTO> ret = new GraficosPesquisaBusiness().SelectPromocaoLoja(IdEmpresa, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Nortalor dashboards pass both the logged-in user and the cargo type, and IdUsuario
        /// filters the surveyed users.
        /// </summary>
        public Retorno<AcordoBelbetixDTO> SelectDashAcordoNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // IdUsuarioLogado, IdTipoCargo and IdFormulario are three adjacent ints forwarded by
            // position. Reordering them compiles and changes whose view and which form is queried.
            Retorno<AcordoBelbetixDTO> retorno = new Retorno<AcordoBelbetixDTO>();
            try
            {
                // The business method has the same name and nine parameters. The DTO it returns is
                // passed through as is.
                Retorno<AcordoBelbetixDTO> ret = new GraficosPesquisaBusiness().SelectDashAcordoNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Pie-chart payload built from the same nine Nortalor parameters as
        /// SelectDashAcordoNortalor.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectDashPontoExtraNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();
            try
            {
                // The argument order matches the other Nortalor calls exactly, which lets a caller
                // reuse one filter set across all four Nortalor dashboards.
                Retorno<RetornoGraficoPizzaDTO> ret = new GraficosPesquisaBusiness().SelectDashPontoExtraNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Justification dashboard for the Nortalor forms.
        /// </summary>
        public Retorno<DashJustificativaBelbetixDTO> SelectDashJustificativaNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // Retorno is built around the justification DTO type. A failure leaves Data at that
            // type's default.
            Retorno<DashJustificativaBelbetixDTO> retorno = new Retorno<DashJustificativaBelbetixDTO>();
            try
            {
                // Forwarded with the same nine arguments as the other Nortalor methods. The
                // business layer alone decides how IdTipoCargo changes the result.
                Retorno<DashJustificativaBelbetixDTO> ret = new GraficosPesquisaBusiness().SelectDashJustificativaNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a column-chart DTO from the same nine Nortalor parameters.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectDashTempoLojaPorUsuarioNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();
            try
            {
                // The last of the four Nortalor calls. It follows the same try, copy and catch
                // pattern, so errors surface only through Sucesso and Mensagem.
                Retorno<RetornoGraficoColunaDeitadoDTO> ret = new GraficosPesquisaBusiness().SelectDashTempoLojaPorUsuarioNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes only the company and user, with no date range or filter arrays. Both are ints, so
        /// their order is unchecked.
        /// </summary>
        public Retorno<List<EPINaoAssinadoDTO>> SelectEPINaoAssinadoDash(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<EPINaoAssinadoDTO>> retorno = new Retorno<List<EPINaoAssinadoDTO>>();
            try
            {
                // Back to GraficosPadraoBusiness. The list returned on success is the business
                // layer's own instance.
                Retorno<List<EPINaoAssinadoDTO>> ret = new GraficosPadraoBusiness().SelectEPINaoAssinadoDash(IdEmpresa, IdUsuario);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar EPI Não Assinado";
            }

            return retorno;
        }

        /// <summary>
        /// Spreadsheet counterpart of SelectEPINaoAssinadoDash, taking the same two ints. DataSet
        /// is written fully qualified because System.Data is not among the usings.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectEPINaoAssinadoExcel(int IdEmpresa, int IdUsuario)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                // DataSet is a reference type, so the caller receives the same DataSet object the
                // business layer filled, not a copy.
                Retorno<System.Data.DataSet> ret = new GraficosPadraoBusiness().SelectEPINaoAssinadoExcel(IdEmpresa, IdUsuario);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The text differs from the dashboard variant, which lets a caller tell the list
                // failure from the spreadsheet failure.
                retorno.Mensagem = "erro ao retornar relatório de EPI!";
            }

            return retorno;
        }

        /// <summary>
        /// PDV chart with the longest filter set in the survey group. IdCanal appears only here,
        /// and IdUsuarios comes before IdCargo, the reverse of the hierarchy methods.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealMPDV(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                // Uses GraficosPesquisaBusiness, yet IdUsuario is a single int here, as in the
                // GraficosPadraoBusiness methods, while IdUsuarios holds the filter array.
                Retorno<RetornoGraficoColunaDTO> ret = new GraficosPesquisaBusiness().SelectGraficoPDVIdealMPDV(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);
                if (ret.Sucesso)
                    retorno.Data = ret.Data;
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The text is specific to this chart call. It is set only when an exception
                // escapes the business method, not when that method reports a failure.
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }

            return retorno;
        }
    }
}
