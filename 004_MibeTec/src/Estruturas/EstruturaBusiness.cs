/*
 * Serves a company's or user's organisational structure, clients, products, product promotion
 * settings, goals and daily results, each through one call to EstruturaRepositorio. Every public
 * method follows the same pattern: create a Retorno, fill Data from the repository inside a try
 * block, and on any exception set Sucesso to false and Mensagem to a Portuguese text instead of
 * rethrowing. Some results go through AutoMapper's DynamicMap to become the DTO list. Others are
 * assigned as returned because the repository already yields that type. Most failures are also
 * recorded through ErroBusiness.IncluirErro, but the identifier passed as its first argument
 * differs from method to method.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Cargos;
using QualeMex.Clientes;
using QualeMex.Formularios;
using QualeMex.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Estruturas;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MibeTec.Estruturas
{
    public class EstruturaBusiness : BaseBusiness<UsuarioDTO>
    {
        /// <summary>
        /// Created once in the constructor and used by every method. Nothing replaces it, so all
        /// calls on one EstruturaBusiness instance share this repository object.
        /// </summary>
        private readonly EstruturaRepositorio _estruturaRepositorio;

        public EstruturaBusiness()
        {
            _estruturaRepositorio = new EstruturaRepositorio();
        }

        /// <summary>
        /// Returns the company's diretorias as DiretoriaDTO. On failure Data is not assigned by
        /// this method, so callers should test Sucesso before reading it.
        /// </summary>
        public Retorno<List<DiretoriaDTO>> SelectDiretoria(int idEmpresa)
        {
            var retorno = new Retorno<List<DiretoriaDTO>>();

            try
            {
                var diretoria = _estruturaRepositorio.SelectDiretoria(idEmpresa);

                // DynamicMap builds the target list at run time by matching member names. A
                // property renamed on either side is therefore not caught by the compiler.
                retorno.Data = Mapper.DynamicMap<List<DiretoriaDTO>>(diretoria);
            }
            catch (Exception ex)
            {
                // The first argument is null, so the company id survives only in the message text,
                // for example "timeout - IdEmpresa: 7". SelectRegional, SelectFilial, SelectCargo
                // and SelectCanal log the same way.
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as diretorias!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow as SelectDiretoria, mapping the repository result to RegionalDTO.
        /// </summary>
        public Retorno<List<RegionalDTO>> SelectRegional(int idEmpresa)
        {
            var retorno = new Retorno<List<RegionalDTO>>();

            try
            {
                var regional = _estruturaRepositorio.SelectRegional(idEmpresa);

                retorno.Data = Mapper.DynamicMap<List<RegionalDTO>>(regional);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as regionais!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow as SelectDiretoria, mapping the repository result to FilialDTO.
        /// </summary>
        public Retorno<List<FilialDTO>> SelectFilial(int idEmpresa)
        {
            var retorno = new Retorno<List<FilialDTO>>();

            try
            {
                var filial = _estruturaRepositorio.SelectFilial(idEmpresa);

                retorno.Data = Mapper.DynamicMap<List<FilialDTO>>(filial);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar filiais!";
            }

            return retorno;
        }

        /// <summary>
        /// Passes both the company id and the user id to the repository and maps whatever comes
        /// back to FilialDTO.
        /// </summary>
        public Retorno<List<FilialDTO>> SelectFilialSubordinados(int idEmpresa, int idUsuario)
        {
            var retorno = new Retorno<List<FilialDTO>>();

            try
            {
                var filial = _estruturaRepositorio.SelectFilialSubordinados(idEmpresa, idUsuario);

                retorno.Data = Mapper.DynamicMap<List<FilialDTO>>(filial);
            }
            catch (Exception)
            {
                // No exception detail is recorded here. Only Sucesso and Mensagem change, so the
                // caller sees the message but the cause never reaches ErroBusiness.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar filiais dos subordinados!";
            }

            return retorno;
        }

        public Retorno<List<CargoDTO>> SelectCargo(int idEmpresa)
        {
            var retorno = new Retorno<List<CargoDTO>>();

            try
            {
                var cargo = _estruturaRepositorio.SelectCargo(idEmpresa);

                // This is assigned without DynamicMap. It compiles only because the repository's
                // SelectCargo result is assignable to List<CargoDTO>, so a change to that return
                // type must be matched here.
                retorno.Data = cargo;
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar cargos!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow as SelectDiretoria, mapping the repository result to CanalDTO.
        /// </summary>
        public Retorno<List<CanalDTO>> SelectCanal(int idEmpresa)
        {
            var retorno = new Retorno<List<CanalDTO>>();

            try
            {
                var canal = _estruturaRepositorio.SelectCanal(idEmpresa);

                retorno.Data = Mapper.DynamicMap<List<CanalDTO>>(canal);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os canais!";
            }

            return retorno;
        }

        /// <summary>
        /// The Data string and the image path are forwarded unchanged, with no parsing or
        /// validation here, so their format is whatever the repository expects. The result is taken
        /// as already typed, with no mapping step.
        /// </summary>
        public Retorno<List<ClienteDTO>> SelectCliente(int idUsuario, string Data, string caminhoImagem)
        {
            var retorno = new Retorno<List<ClienteDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectCliente(idUsuario, Data, caminhoImagem);
            }
            catch (Exception ex)
            {
                // Client methods log with the user id as the first argument and add nothing to the
                // message text, unlike the company-level lookups above.
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }

            return retorno;
        }

        /// <summary>
        /// Like SelectCliente but without a Data argument. It shares SelectCliente's failure
        /// message, so Mensagem alone does not show which of the two failed.
        /// </summary>
        public Retorno<List<ClienteDTO>> SelectClienteUsuarioLogado(int idUsuario, string caminhoImagem)
        {
            var retorno = new Retorno<List<ClienteDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectClienteUsuarioLogado(idUsuario, caminhoImagem);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns ClienteFormularioDTO rows for a user and a Data string. Both are passed straight
        /// to the repository.
        /// </summary>
        public Retorno<List<ClienteFormularioDTO>> SelectClienteFormulario(int idUsuario, string Data)
        {
            var retorno = new Retorno<List<ClienteFormularioDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectClienteFormulario(idUsuario, Data);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }

            return retorno;
        }

        /// <summary>
        /// The four user-structure lookups (diretoria, regional, filial, canal) take only a user
        /// id, map through DynamicMap and log the user id on failure.
        /// </summary>
        public Retorno<List<UsuarioDiretoriaDTO>> SelectUsuarioDiretoria(int idUsuario)
        {
            var retorno = new Retorno<List<UsuarioDiretoriaDTO>>();

            try
            {
                var diretorias = _estruturaRepositorio.SelectUsuarioDiretoria(idUsuario);

                retorno.Data = Mapper.DynamicMap<List<UsuarioDiretoriaDTO>>(diretorias);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // This message is shared by all four user-structure lookups, so a caller cannot
                // tell from Mensagem which one failed.
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return retorno;
        }

        public Retorno<List<UsuarioRegionalDTO>> SelectUsuarioRegional(int idUsuario)
        {
            var retorno = new Retorno<List<UsuarioRegionalDTO>>();

            try
            {
                var regionais = _estruturaRepositorio.SelectUsuarioRegional(idUsuario);

                retorno.Data = Mapper.DynamicMap<List<UsuarioRegionalDTO>>(regionais);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return retorno;
        }

        public Retorno<List<UsuarioFilialDTO>> SelectUsuarioFilial(int idUsuario)
        {
            var retorno = new Retorno<List<UsuarioFilialDTO>>();

            try
            {
                var filiais = _estruturaRepositorio.SelectUsuarioFilial(idUsuario);

                retorno.Data = Mapper.DynamicMap<List<UsuarioFilialDTO>>(filiais);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return retorno;
        }

        public Retorno<List<UsuarioCanalDTO>> SelectUsuarioCanal(int idUsuario)
        {
            var retorno = new Retorno<List<UsuarioCanalDTO>>();

            try
            {
                var canais = _estruturaRepositorio.SelectUsuarioCanal(idUsuario);

                retorno.Data = Mapper.DynamicMap<List<UsuarioCanalDTO>>(canais);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the user's client portfolio for the given Data string, assigned directly from
        /// the repository without mapping.
        /// </summary>
        public Retorno<List<UsuarioClienteDTO>> SelectUsuarioCliente(int idUsuario, string Data)
        {
            var retorno = new Retorno<List<UsuarioClienteDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectUsuarioCliente(idUsuario, Data);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a carteira cliente dos usuários!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a company id, a user id and a product path. On failure only the company id is
        /// passed to IncluirErro, so the user id is absent from the error record.
        /// </summary>
        public Retorno<List<ProdutoDTO>> SelectProduto(int idEmpresa, int IdUsuario, string caminhoProduto)
        {
            var retorno = new Retorno<List<ProdutoDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectProduto(idEmpresa, IdUsuario, caminhoProduto);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os produtos!";
            }

            return retorno;
        }

        /// <summary>
        /// Company-level catalogue lookup assigned directly from the repository. Failures log the
        /// company id as the first argument.
        /// </summary>
        public Retorno<List<CategoriaSubCategoriaDTO>> SelectCategoriaSubCategoria(int idEmpresa)
        {
            var retorno = new Retorno<List<CategoriaSubCategoriaDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectCategoriaSubCategoria(idEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as categorias!";
            }

            return retorno;
        }

        /// <summary>
        /// Same pattern as SelectCategoriaSubCategoria, returning SubCategoriaMarcaDTO rows.
        /// </summary>
        public Retorno<List<SubCategoriaMarcaDTO>> SelectSubCategoriaMarca(int idEmpresa)
        {
            var retorno = new Retorno<List<SubCategoriaMarcaDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectSubCategoriaMarca(idEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as subcategorias!";
            }

            return retorno;
        }

        /// <summary>
        /// This method and the next two read product promotion settings for a company. Each assigns
        /// the repository result directly and logs the company id on failure.
        /// </summary>
        public Retorno<List<DivulgacaoProdutoDTO>> SelectDivulgacaoProduto(int idEmpresa)
        {
            var retorno = new Retorno<List<DivulgacaoProdutoDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectDivulgacaoProduto(idEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as divulgações de produto!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the promotion-type rows for the company. Only the message and DTO type differ
        /// from SelectDivulgacaoProduto.
        /// </summary>
        public Retorno<List<DivulgacaoProdutoTipoDivulgacaoDTO>> SelectDivulgacaoProdutoTipoDivulgacao(int idEmpresa)
        {
            var retorno = new Retorno<List<DivulgacaoProdutoTipoDivulgacaoDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectDivulgacaoProdutoTipoDivulgacao(idEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os tipos de divulgação de produto!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the promotion-position rows for the company, following the same flow as the two
        /// methods above.
        /// </summary>
        public Retorno<List<PosicaoDivulgacaoProdutoDTO>> SelectPosicaoDivulgacaoProduto(int idEmpresa)
        {
            var retorno = new Retorno<List<PosicaoDivulgacaoProdutoDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectPosicaoDivulgacaoProduto(idEmpresa);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as posoções de divulgação de produto!";
            }

            return retorno;
        }

        /// <summary>
        /// User-level lookup. Its result is assigned directly and failures log the user id.
        /// </summary>
        public Retorno<List<MetaDTO>> SelectMeta(int idUsuario)
        {
            var retorno = new Retorno<List<MetaDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectMeta(idUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as metas!";
            }

            return retorno;
        }

        /// <summary>
        /// Shares the "clientes" failure message with the client methods above, so the text does
        /// not identify this method.
        /// </summary>
        public Retorno<List<ClienteRealizadoSemanaDTO>> SelectClienteRealizadoSemana(int idUsuario)
        {
            var retorno = new Retorno<List<ClienteRealizadoSemanaDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectClienteRealizadoSemana(idUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }

            return retorno;
        }

        /// <summary>
        /// This method and SelectQuestionarioRealizadoDia use the same generic failure message,
        /// "Ocorreu um erro ao carregar!".
        /// </summary>
        public Retorno<List<SelectFormularioRealizadoDiaDTO>> SelectFormularioRealizadoDia(int idUsuario)
        {
            var retorno = new Retorno<List<SelectFormularioRealizadoDiaDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectFormularioRealizadoDia(idUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow as SelectFormularioRealizadoDia, returning SelectQuestionarioRealizadoDiaDTO
        /// rows for the user.
        /// </summary>
        public Retorno<List<SelectQuestionarioRealizadoDiaDTO>> SelectQuestionarioRealizadoDia(int idUsuario)
        {
            var retorno = new Retorno<List<SelectQuestionarioRealizadoDiaDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectQuestionarioRealizadoDia(idUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns true only when IdEmpresa equals 42. Every other value, including zero and
        /// negatives, gives false.
        /// </summary>
        private bool VerificaProdutoPeriodoCategoria(int IdEmpresa)
        {
            if (IdEmpresa == 42)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes the company id and user id to the repository and assigns the result as returned.
        /// </summary>
        public Retorno<List<UsuarioDTO>> SelectUsuarioMultiplaEscolha(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<UsuarioDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectUsuarioMultiplaEscolha(IdEmpresa, IdUsuario);
            }
            catch (Exception)
            {
                // As in SelectFilialSubordinados, the exception is dropped without calling
                // ErroBusiness. Only the flag and the generic message record the failure.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards the user id and the Data string to the repository unchanged and logs the user
        /// id on failure. It is the last method of the class and follows the same pattern as the
        /// rest.
        /// </summary>
        public Retorno<List<CEPValorMetroDTO>> SelectCEPValorMetro(int idUsuario, string Data)
        {
            var retorno = new Retorno<List<CEPValorMetroDTO>>();

            try
            {
                retorno.Data = _estruturaRepositorio.SelectCEPValorMetro(idUsuario, Data);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os valores de CEP!";
            }

            return retorno;
        }
    }
}
