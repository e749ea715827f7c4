/*
 * Reads, inserts, updates and deactivates a company's designer record (logo, the Primary fields
 * and IdEmpresa) through one DesignerEmpresaRepositorio created per instance. Each public method
 * wraps its repository call in try/catch and reports the outcome through a Retorno instead of
 * throwing. On failure it sets Sucesso false and a message; on success it leaves Sucesso at the
 * Retorno default. Methods that take a Context run inside the caller's context, so the caller's
 * transaction decides whether their writes are kept; the select and Desativar(int) take no
 * context.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Globalization;

namespace MibeTec.Global
{
    public class DesignerEmpresaBusiness : BaseBusiness<DesignerEmpresaDTO>
    {
        /// <summary>
        /// Set in the constructor and used by every method of this instance; the class keeps no
        /// other state.
        /// </summary>
        private readonly DesignerEmpresaRepositorio _designerEmpresaRepositorio;

        public DesignerEmpresaBusiness()
        {
            _designerEmpresaRepositorio = new DesignerEmpresaRepositorio();
        }

        public Retorno<DesignerEmpresaDTO> SelectDesignerEmpresaPorIdEmpresa(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<DesignerEmpresaDTO>();

            try
            {
                // The repository result is mapped into a DTO with AutoMapper's dynamic map; on an
                // exception the error is recorded under IdUsuario and Data stays unset.
                var designerEmpresa = _designerEmpresaRepositorio.SelectDesignerEmpresaPorIdEmpresa(IdEmpresa);

                retorno.Data = AutoMapper.Mapper.DynamicMap<DesignerEmpresaDTO>(designerEmpresa);
            }
            catch (Exception erro)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a empresa!";
            }

            return retorno;
        }

        public Retorno<int> InsertDesignerEmpresa(Context context, DesignerEmpresaDTO DesignerEmpresa)
        {
            var retorno = new Retorno<int>();

            try
            {
                // InsertEntidade builds the entity, so it starts active and with an inclusion
                // time. A null result from Save counts as a failure, and an exception's own
                // message is returned instead of a fixed one.
                var modelo = _designerEmpresaRepositorio.Save(context, InsertEntidade(DesignerEmpresa));

                if (modelo != null)
                    retorno.Data = modelo.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a empresa!";
                }
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = erro.Message;
            }

            return retorno;
        }

        public Retorno UpdateDesignerEmpresa(Context contexto, DesignerEmpresaDTO DesignerEmpresa)
        {
            var retorno = new Retorno();

            try
            {
                // The DTO goes to the repository as it is; any exception becomes a fixed failure
                // message and its details are not returned.
                _designerEmpresaRepositorio.UpdateDesignerEmpresa(contexto, DesignerEmpresa);

                retorno.Mensagem = "Empresa alterada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a empresa!";
            }

            return retorno;
        }

        public Retorno Desativar(int Id)
        {
            var retorno = new Retorno();

            try
            {
                _designerEmpresaRepositorio.Desativar(Id);

                retorno.Mensagem = "O logo da empresa removido com sucesso";
            }
            catch (Exception erro)
            {
                // No user id is available here, so the error is recorded with null.
                new Erros.ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover o logo da empresa!";
            }

            return retorno;
        }

        public Retorno DesativarTodosPorEmpresa(Context contexto ,int IdEmpresa)
        {
            var retorno = new Retorno();

            try
            {
                // Runs inside the caller's context; ProcessoUpdateEmpresa calls this before its
                // update when a logo is supplied.
                _designerEmpresaRepositorio.DesativarTodosPorEmpresa(contexto, IdEmpresa);

                retorno.Mensagem = "O logo da empresa removido com sucesso";
            }
            catch (Exception erro)
            {
                new Erros.ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover o logo da empresa!";
            }

            return retorno;
        }

        private DesignerEmpresa InsertEntidade(DesignerEmpresaDTO DesignerEmpresa)
        {
            // Copies only Logo, the three Primary fields and IdEmpresa from the DTO; the
            // base-entity fields get Ativo true, the current local time as DataInclusao and a null
            // DataAtualizacao.
            var designerEmpresa = new DesignerEmpresa()
            {
                Logo = DesignerEmpresa.Logo,
                Primary = DesignerEmpresa.Primary,
                PrimaryDark = DesignerEmpresa.PrimaryDark,
                PrimaryText = DesignerEmpresa.PrimaryText,
                IdEmpresa = DesignerEmpresa.IdEmpresa,

                // Parte padrão relativo a entidade BaseEntidade
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };

            return designerEmpresa;
        }
    }
}
