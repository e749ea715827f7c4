/*
 * Wraps material reads and writes in Retorno envelopes. Each public method delegates to
 * MaterialRepositorio or to an Entity Framework context inside a try block, leaves Retorno's
 * default state on success, and on an exception sets Sucesso to false with a fixed message. Only
 * some methods also record the exception through ErroBusiness. InsertUpdateMaterial and
 * ExisteCadastro work on a Context passed in by the caller, so their reads and writes take part in
 * that caller's transaction. The other methods go through the repository created in the
 * constructor.
 */
using AutoMapper;
using Microsoft.Win32;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Global;
using QualeMex.SolicitacaoMaterials;
using QualeMex.Usuarios;
using WellaNix.SolicitacaoMaterials;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web;

namespace MibeTec.SolicitacaoMaterials
{
    public class MaterialBusiness : BaseBusiness<MaterialDTO>
    {
        /// <summary>
        /// One repository instance is built per MaterialBusiness, so each business object created
        /// by callers such as ProcessoCadastroMaterial gets its own repository.
        /// </summary>
        private readonly MaterialRepositorio _materialRepositorio;

        public MaterialBusiness()
        {
            _materialRepositorio = new MaterialRepositorio();
        }

        public Retorno<List<MaterialDTO>> SelectMaterialEmpresa(int idEmpresa, string caminhoImagem)
        {
            var retorno = new Retorno<List<MaterialDTO>>();
            try
            {
                retorno.Data = _materialRepositorio.SelectMaterialEmpresa(idEmpresa, caminhoImagem);
            }
            catch (Exception ex)
            {
                // The company id is appended to the logged message so a failed load can be traced
                // to the company it was for. The user argument is null because this method
                // receives no user.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message+"- IdEmpresa: "+idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Materiais!";
            }
            return retorno;
        }

        public Retorno<CadastroMaterialDTO> SelectMaterialPorId(int Id, string CaminhoImagemMaterial, string CaminhoArquivo)
        {
            var retorno = new Retorno<CadastroMaterialDTO>();
            try
            {
                // A failure here is neither logged nor given Data, so callers can tell it apart
                // only through Sucesso. ProcessoCadastroMaterial calls this with null paths and
                // uses a null Data to mean the material is new.
                retorno.Data = _materialRepositorio.SelectMaterialPorId(Id, CaminhoImagemMaterial, CaminhoArquivo);
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a Material!";
            }
            return retorno;
        }

        public Retorno<List<MaterialDTO>> SelectMaterialPorIdEmpresa(int IdEmpresa)
        {
            var retorno = new Retorno<List<MaterialDTO>>();
            try
            {
                retorno.Data = _materialRepositorio.SelectMaterialPorIdEmpresa(IdEmpresa);

            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a Material!";
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id)
        {            
            var _retorno = new Retorno();

            try
            {
                // The status change itself is done by the repository; this method only turns its
                // outcome into a success or failure message.
                _materialRepositorio.AtivarDesativar(Id);

                _retorno.Mensagem = "O status do Material foi alterado com sucesso";

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Ocorreu um erro ao alterar o status do Material!";
            }

            return _retorno;
        }

        public Retorno AtivarDesativarMaterialImagem(int Id, string caminhoImagem)
        {
            var _retorno = new Retorno();

            try
            {
                // The same path argument is passed on unchanged to the repository, which is what
                // acts on the image.
                _materialRepositorio.AtivarDesativarMaterialImagem(Id,caminhoImagem);

                _retorno.Mensagem = "Imagem removida alterado com sucesso";

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Ocorreu um erro ao remover a imagem!";
            }

            return _retorno;
        }

        public Retorno AtivarDesativarMaterialArquivo(int Id, string caminhoImagem)
        {
            var _retorno = new Retorno();

            try
            {
                _materialRepositorio.AtivarDesativarMaterialArquivo(Id, caminhoImagem);

                _retorno.Mensagem = "Arquivo removido com sucesso";

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Ocorreu um erro ao remover o arquivo!";
            }

            return _retorno;
        }

        public Retorno<List<CadastroMaterialDTO>> SelectMaterial(int IdUsuario, int IdEmpresa, string CampoBusca, bool Status)
        {
            var retorno = new Retorno<List<CadastroMaterialDTO>>();

            try
            {
                // IdUsuario is not sent to the repository; it is used only to attribute a logged
                // error to a user.
                retorno.Data = _materialRepositorio.SelectMaterial(IdEmpresa, CampoBusca, Status);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de Material!";
            }

            return retorno;
        }

        /// <summary>
        /// Updates the material when Material.Id is positive and inserts it otherwise, returning
        /// the resulting id in Data. Changes go through the caller's context, so a rollback of the
        /// caller's transaction undoes them too.
        /// </summary>
        public Retorno<int> InsertUpdateMaterial(Context contexto, CadastroMaterialDTO Material)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The lookup also runs for a new material (Id 0); its result is used only in the
                // update branch.
                var jsonBase = contexto.Materials.FirstOrDefault(f => f.Id == Material.Id);

                if (Material.Id > 0)
                {
                    jsonBase.Id = Material.Id;
                    jsonBase.Descricao = Material.Descricao;
                    jsonBase.Nome = Material.Nome;
                    jsonBase.Codigo = Material.Codigo;
                    jsonBase.CA = Material.CA;
                    // An edit sent without an image keeps the stored one, so an empty Imagem never
                    // clears it.
                    if (!string.IsNullOrEmpty(Material.Imagem))
                    {
                        jsonBase.Imagem = Material.Imagem;
                    }
                    // The value passed to Convert.ToDateTime is already a DateTime, so the stored
                    // time is the current local time and the culture argument does not alter it.
                    jsonBase.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    // SaveChanges on the shared context writes inside any transaction the caller
                    // has open, so the row is not committed here.
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Data = Material.Id;
                    retorno.Mensagem = "Material alterado com sucesso!";
                }
                else
                {
                    // Save returns the persisted entity, and its Id is the key generated for the
                    // new row.
                    var epi = _materialRepositorio.Save(contexto, InsertEntidade(Material));

                    retorno.Data = epi.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Epi incluído com sucesso!";
                }
            }
            catch (Exception)
            {
                // Exceptions from either branch end up here without being logged, and only the
                // message is returned.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o Material!";
            }
            return retorno;
        }

        /// <summary>
        /// Maps the DTO to a new entity that always starts active and has its inclusion time set.
        /// Id is left for the database to assign.
        /// </summary>
        private Material InsertEntidade(CadastroMaterialDTO material)
        {
            return new Material
            {
                Nome = material.Nome,
                Descricao = material.Descricao,
                IdEmpresa = material.IdEmpresa,
                Imagem = material.Imagem,
                Codigo = material.Codigo,
                CA = material.CA,
                IdCategoriaMaterial = material.IdCategoriaMaterial,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }

        /// <summary>
        /// Reads through the caller's context, so it also sees the rows its transaction has not
        /// committed yet (a material repeated in the same sheet).
        /// </summary>
        public static bool ExisteCadastro(Context _contexto, CadastroMaterialDTO material)
        {
            var retorno = false;
            // Matching starts with an exact name match, and ToList brings the candidates into
            // memory so the next filters run on that list.
            var materialCadastrado = _contexto.Materials.Where(w => w.Nome == material.Nome).ToList();
            // A code that is not the empty string narrows the match; an empty one is ignored. For
            // example, with Nome "Luva", Codigo "" and CA "123", any row named Luva with CA 123
            // counts as existing, whatever its code.
            if (material.Codigo != "")
            {
                materialCadastrado = materialCadastrado.Where(w => w.Codigo == material.Codigo).ToList();
            }

            if (material.CA != "")
            {
                materialCadastrado = materialCadastrado.Where(w => w.CA == material.CA).ToList();
            }

            // One or more remaining rows is enough to report a duplicate.
            if (materialCadastrado.Count() > 0)
            {
                retorno = true;
            }
            return retorno;
        }
    }
}
