/*
 * Business layer for companies. Each public method wraps one EmpresaRepositorio call in try/catch
 * and reports the outcome through a Retorno, so callers read Data, Sucesso and Mensagem instead of
 * catching exceptions. Most read methods log failures through ErroBusiness before setting a fixed
 * message; the insert, update and app-facing reads only set the message. Inserts go through
 * InsertEntidade, which builds an active entity from the DTO with a normalised CNPJ, and are saved
 * with the Context the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Web;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;
using SydeRo;

namespace MibeTec.Global
{
    public class EmpresaBusiness : BaseBusiness<EmpresaDTO>
    {
        /// <summary>
        /// Created once in the constructor and shared by every method. No Context is held here, so
        /// the write methods receive one from the caller.
        /// </summary>
        private readonly EmpresaRepositorio _empresaRepositorio;
        public EmpresaBusiness()
        {
            _empresaRepositorio = new EmpresaRepositorio();
        }

        /// <summary>
        /// Lists companies for IdCompanhia, filtered by CampoBusca. IdUsuario is not sent to the
        /// repository and is used only when logging a failure.
        /// </summary>
        public Retorno<List<EmpresaDTO>> SelectEmpresa(int IdCompanhia,int IdUsuario, string CampoBusca)
        {
            var retorno = new Retorno<List<EmpresaDTO>>();
            try
            {
                var list = _empresaRepositorio.SelectEmpresa(IdCompanhia, CampoBusca);
                // DynamicMap copies the matching members of each repository row into a new
                // EmpresaDTO.
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<EmpresaDTO>>(list);
            }
            catch (Exception e)
            {
                // Logs the stack trace and message against the user; the caller only sees the
                // fixed message below.
                new ErroBusiness().IncluirErro(IdUsuario,e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de empresas!";
            }

            return retorno;
        }

        public Retorno<EmpresaDTO> SelectEmpresaPorId(int Id, int IdUsuario)
        {
            var retorno = new Retorno<EmpresaDTO>();
            try
            {
                var list = _empresaRepositorio.SelectEmpresaPorId(Id);
                retorno.Data = AutoMapper.Mapper.DynamicMap<EmpresaDTO>(list);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a empresa!";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles the active flag through the repository. No user id is available here, so a
        /// failure is logged with null.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();
            try
            {
                _empresaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status da empresa foi alterado com sucesso";
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da empresa!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the new company's Id in Data. A null result from Save sets a fixed message,
        /// while an exception returns its own raw message and is not logged.
        /// </summary>
        public Retorno<int> InsertEmpresa(Context context, EmpresaDTO empresa)
        {
            var retorno = new Retorno<int>();
            try
            {
                // InsertEntidade runs inside the try, so a null CNPJ throws in Replace and is
                // reported through the catch.
                var empresaSalvo = _empresaRepositorio.Save(context, InsertEntidade(empresa));

                if (empresaSalvo != null)
                {
                    retorno.Data = empresaSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a empresa!";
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
        /// Passes the DTO itself to the repository, which does the field copy. Failures are neither
        /// logged nor detailed.
        /// </summary>
        public Retorno UpdateEmpresa(Context contexto, EmpresaDTO empresa)
        {
            var retorno = new Retorno();
            try
            {
                _empresaRepositorio.UpdateEmpresa(contexto, empresa);
                retorno.Mensagem = "Empresa alterada com sucesso!";
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a empresa!";
            }

            return retorno;
        }
        
        private Empresa InsertEntidade(EmpresaDTO empresa)
        {
            // The CNPJ loses its '/', '.' and '-' separators, so 12.345.678/0001-90 is stored as
            // 12345678000190. DataInclusao takes the current local time, and DataAtualizacao
            // starts null.
            var entidade = new Empresa()
            {
                Nome = empresa.Nome,
                Descricao = empresa.Descricao,
                IdCompanhia = empresa.IdCompanhia,
                CNPJ = empresa.CNPJ.Replace("/", "").Replace(".", "").Replace("-", ""),
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null,
            };

            return entidade;
        }
        
        /// <summary>
        /// Looks up a single company by id. A call with two int arguments binds to this overload,
        /// because the list overload needs a string third argument. The repository already returns
        /// an EmpresaDTO, so no mapping is done.
        /// </summary>
        public Retorno<EmpresaDTO> SelectEmpresa(int IdEmpresa, int? IdUsuario)
        {
            var retorno = new Retorno<EmpresaDTO>();
            try
            {
                retorno.Data = _empresaRepositorio.SelectEmpresa(IdEmpresa);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Empresa!";
            }

            return retorno;
        }

        /// <summary>
        /// Unlike SelectEmpresa, this method passes idUsuario to the repository as well as to the
        /// error log.
        /// </summary>
        public Retorno<List<EmpresaDTO>> SelectEmpresaCompanhia(int idCompanhia ,int idUsuario)
        {
            var retorno = new Retorno<List<EmpresaDTO>>();
            try
            {
                retorno.Data = _empresaRepositorio.SelectEmpresaCompanhia(idCompanhia,idUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Empresa!";
            }

            return retorno;
        }
        
        public Retorno<List<string>> SelectHoraDia(int IdEmpresa,int IdUsuario)
        {
            var retorno = new Retorno<List<string>>();
            try
            {
                retorno.Data = _empresaRepositorio.SelectHoraDia(IdEmpresa);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario,e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de horas!";
            }

            return retorno;
        }

        /// <summary>
        /// Passes the image paths straight to the repository, which builds the app DTO. Failures
        /// are not logged.
        /// </summary>
        public Retorno<EmpresaAppDTO> SelectEmpresaApp(int IdUsuario, int IdEmpresa, string caminhoImagemPerfil, string caminhoImagemEmpresaBiblioteca)
        {
            var retorno = new Retorno<EmpresaAppDTO>();
            try
            {
                var empresa = _empresaRepositorio.SelectEmpresaApp(IdEmpresa, caminhoImagemPerfil, caminhoImagemEmpresaBiblioteca);
                retorno.Data = empresa;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de empresas!";
            }
            return retorno;
        }

        /// <summary>
        /// Follows the same pattern for the company image library, also without logging.
        /// </summary>
        public Retorno<List<EmpresaBibliotecaDTO>> SelectEmpresaBiblioteca(int IdEmpresa, string caminhoImagemEmpresaBiblioteca)
        {
            var retorno = new Retorno<List<EmpresaBibliotecaDTO>>();
            try
            {
                var imagensEmpresa = _empresaRepositorio.SelectEmpresaBiblioteca(IdEmpresa, caminhoImagemEmpresaBiblioteca);
                retorno.Data = imagensEmpresa;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de empresas!";
            }
            return retorno;
        }
    }
}
