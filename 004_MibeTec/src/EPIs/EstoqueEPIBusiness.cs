/*
 * Wraps the EPI stock repository calls in Retorno results, so exceptions become a failure flag and
 * a Portuguese message instead of reaching the caller. The two list reads and AtivarDesativar log
 * the exception through ErroBusiness before returning; InsertEPI does not log. InsertEPI saves
 * through the caller's Context, so the insert runs in whatever unit of work the caller has open.
 * It builds the entity through InsertEntidade, which sets the status, the active flag and the
 * inclusion time itself.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.EPIs;
using ZenraVel.Retornos;
using BelreVik.EPIs;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MibeTec.EPIs
{
    public class EstoqueEPIBusiness : BaseBusiness<EstoqueEPIDTO>
    {
        private readonly EstoqueEPIRepositorio _estoqueEPIRepositorio;

        public EstoqueEPIBusiness()
        {
            _estoqueEPIRepositorio = new EstoqueEPIRepositorio();
        }

        /// <summary>
        /// Passes the image path straight to the repository. On an exception Data keeps its
        /// default, and the error is logged against IdUsuario.
        /// </summary>
        public Retorno<List<UsuarioEstoqueEPIDTO>> SelectEstoqueEPI(int IdEmpresa, int IdUsuario, string caminhoImagemMaterial)
        {
            Retorno<List<UsuarioEstoqueEPIDTO>> ret = new Retorno<List<UsuarioEstoqueEPIDTO>>();
            try
            {
                ret.Data = _estoqueEPIRepositorio.SelectEstoqueEPI(IdEmpresa, IdUsuario, caminhoImagemMaterial);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return ret;
        }

        /// <summary>
        /// Same shape as SelectEstoqueEPI but filtered only by user, with the error logged against
        /// that user.
        /// </summary>
        public Retorno<List<EstoqueEPIDTO>> SelectUsuarioEPI(int IdUsuario)
        {
            Retorno<List<EstoqueEPIDTO>> ret = new Retorno<List<EstoqueEPIDTO>>();
            try
            {
                ret.Data = _estoqueEPIRepositorio.SelectUsuarioEPI(IdUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return ret;
        }

        public Retorno AtivarDesativar(int Id)
        {
            Retorno ret = new Retorno();
            try
            {
                _estoqueEPIRepositorio.AtivarDesativar(Id);
                ret.Mensagem = "O status do epi foi alterado com sucesso";
            }
            catch (Exception e)
            {
                // No user id is available in this method, so the error is logged with null in its
                // place.
                new Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao alterar o status do epi!";
            }
            return ret;
        }

        public Retorno<int> InsertEPI(Context contexto, EstoqueEPIDTO estoqueEPIDTO)
        {
            var ret = new Retorno<int>();
            try
            {
                // The entity is saved in the caller's context and its Id is read back after Save,
                // so Data holds the new key when the save returns normally.
                var estoqueEPI = _estoqueEPIRepositorio.Save(contexto, InsertEntidade(estoqueEPIDTO));
                ret.Data = estoqueEPI.Id;
                ret.Sucesso = true;
                ret.Mensagem = "EPI incluído com sucesso!";
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao incluir o epi!";
            }
            return ret;
        }

        /// <summary>
        /// Copies the DTO's ids, quantity and media flag onto a new entity. The status id is always
        /// 9200, whatever the DTO holds, and Ativo and DataInclusao are set here rather than taken
        /// from the DTO.
        /// </summary>
        private WellaNix.EPIs.EstoqueEPI InsertEntidade(EstoqueEPIDTO EstoqueEPIDTO)
        {
            WellaNix.EPIs.EstoqueEPI usuario = new WellaNix.EPIs.EstoqueEPI
            {
                IdMaterial = EstoqueEPIDTO.IdMaterial,
                Qtde = EstoqueEPIDTO.Qtde,
                IdTipoStatusEstoqueEPI = 9200,
                IdEmpresa = EstoqueEPIDTO.IdEmpresa,
                IdCliente = EstoqueEPIDTO.IdCliente,
                IdUsuarioInclusao = EstoqueEPIDTO.IdUsuarioInclusao,
                IdUsuario = EstoqueEPIDTO.IdUsuario,
                IdAtualizacaoEstoqueEPI = EstoqueEPIDTO.IdAtualizacaoEstoqueEPI,
                UtilizaMidia = EstoqueEPIDTO.UtilizaMidia,
            };
            usuario.Ativo = true;
            // DateTime.Now is already a DateTime, so converting it with the pt-BR format gives
            // back the same local time; the culture has no effect on the value.
            usuario.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return usuario;
        }
    }
}
