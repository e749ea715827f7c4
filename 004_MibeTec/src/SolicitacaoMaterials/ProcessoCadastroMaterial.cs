/*
 * Registers or edits one material in a single database transaction, then updates the records
 * linked to it. Processo opens a context and transaction and calls InsertMaterial. InsertMaterial
 * reads the stored material, saves the DTO, and then, only when needed, relinks the form and
 * grants it to the user's role, stores an uploaded file as media and links it, and writes a new
 * price row. Every step reports failure by setting Sucesso on the shared retorno, and Processo
 * commits only if that flag is still true.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using MibeTec.Treinamento;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Formularios;
using QualeMex.Global;
using QualeMex.SolicitacaoMaterials;
using QualeMex.Usuarios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using System;
using System.Web;

namespace MibeTec.SolicitacaoMaterials
{
    public class ProcessoCadastroMaterial: ProcessoGame
    {
        /// <summary>
        /// Set by InsertMaterial after the save. It must hold the saved id before any of the
        /// linking steps run, because they all read it.
        /// </summary>
        public int IdMaterial { get; set; }

        /// <summary>
        /// Filled by InsertMidia and read by InsertMaterialMidia, so those two must run in that
        /// order.
        /// </summary>
        public int IdMidia { get; set; }
        CadastroMaterialDTO Materials { get; set; }

        /// <summary>
        /// Snapshot of the material as stored before this run. Each change check compares the
        /// incoming DTO against it, and null means the material is new.
        /// </summary>
        CadastroMaterialDTO MaterialAtual { get; set; }

        public ProcessoCadastroMaterial(CadastroMaterialDTO Material):base()
        {
            this.Materials = Material;
        }

        /// <summary>
        /// This process is tied to no indicator, and its reference date is always the moment it is
        /// read; values assigned to either property are discarded.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }

        public override DateTime DataReferencia { get => DateTime.Now; set { } }
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var _contexto = new Context())
            {

                using (var transacao = _contexto.Database.BeginTransaction())
                {
                    // Failure is detected through the passed-in retorno, not through
                    // InsertMaterial's return value, since the helper steps write only to retorno.
                    InsertMaterial(_contexto, Materials, retorno);
                    if (!retorno.Sucesso)
                    {
                        // Rolling back undoes the material save and every link and deactivation
                        // made on this context.
                        transacao.Rollback();
                        return;
                    }

                    transacao.Commit();
                }
            }
        }
        /// <summary>
        /// Runs the whole registration on the caller's context and returns the save result. That
        /// result can still report success after a later step has failed, so callers must check
        /// retorno.
        /// </summary>
        public Retorno<int> InsertMaterial(Context context, CadastroMaterialDTO Material, Retorno retorno)
        {
            // This read goes through the repository rather than the shared context and happens
            // before the save, so MaterialAtual keeps the values from before the edit.
            var ret = new MaterialBusiness().SelectMaterialPorId(Material.Id, null, null);
            if (!ret.Sucesso)
            {
                var retorna = new Retorno<int>();
                retorna.Sucesso = false;
                retorna.Mensagem = ret.Mensagem;
                retorno.Sucesso = false;
                retorno.Mensagem = ret.Mensagem;
                return retorna;
            }
            // The save runs even when ret.Data is null; a null there just means the material is
            // treated as new in the checks below.
            var retornos = new MaterialBusiness().InsertUpdateMaterial(context, Material);
            MaterialAtual = ret.Data;
            if (!retornos.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornos.Mensagem;
                return retornos;
            }
            IdMaterial = retornos.Data;

            // The form is relinked only for a new material or a changed form; with no form
            // (IdFormulario null) the old link is deactivated and none is made.
            if (MaterialAtual == null || Material.IdFormulario != MaterialAtual.IdFormulario)
            {
                InsertMaterialFormulario(context, Material, retorno);
                if (!retorno.Sucesso)
                {

                    return retornos;
                }
                InsertFormularioCargo(context, Material, retorno);
                if (!retorno.Sucesso)
                {

                    return retornos;
                }
            }
            // Media is created only when a file name was sent; otherwise the current media link is
            // left untouched.
            if (!string.IsNullOrEmpty(Material.NomeArquivo))
            {
                // Requires IdTipoArquivo and IdUsuario to have values, because InsertMidia reads
                // .Value on both.
                InsertMidia(context, Material, retorno);
                if(!retorno.Sucesso)
                {

                    return retornos;
                }
                InsertMaterialMidia(context, Material, retorno);
                if (!retorno.Sucesso)
                {

                    return retornos;
                }
            }
            // An existing material gets a new price row when any of minimum, maximum or ideal
            // has changed.
            if (MaterialAtual == null || Material.ValorMinimo != MaterialAtual.ValorMinimo || Material.ValorMaximo != MaterialAtual.ValorMaximo || Material.ValorIdeal != MaterialAtual.ValorIdeal)
            {
                InsertMaterialPreco(context, Material, retorno);
                if(!retorno.Sucesso)
                {
                    return retornos;
                }
            }
            return retornos;
        }
        private void InsertMaterialFormulario(Context context, CadastroMaterialDTO MaterialDTO, Retorno retorno)
        {
            // The deactivation runs on this context, so it is rolled back with the transaction.
            new MaterialFormularioBusiness().DesativarPorIdMaterialAtivo(context, IdMaterial);
            if (MaterialDTO.IdFormulario == null)
                return;
            var materialFormulario = new MaterialFormularioDTO();
            materialFormulario.IdFormulario = MaterialDTO.IdFormulario.Value;            
            materialFormulario.IdMaterial = IdMaterial;
            var materialFormularioRetorno = new MaterialFormularioBusiness().InsertUpdateMaterialFormulario(context, materialFormulario);
            if (!materialFormularioRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = materialFormularioRetorno.Mensagem;
            }
        }
        private void InsertFormularioCargo(Context context, CadastroMaterialDTO MaterialDTO, Retorno retorno)
        {            
            // The form is granted to the requesting user's role; if the user lookup fails this
            // step is skipped without marking retorno as failed. A sheet load
            // (ProcessoCargaMaterial) carries no user, and a material without a form has nothing
            // to grant, so neither grants the form to a role.
            if (MaterialDTO.IdUsuario == null || MaterialDTO.IdFormulario == null)
                return;
            var usuario = new UsuarioBusiness().SelectUsuario(MaterialDTO.IdUsuario.Value, "");
            if (usuario.Sucesso)
            {
                var ret= new Formularios.FormularioBusiness().InsertFormularioCargo(context, MaterialDTO.IdFormulario.Value,usuario.Data.IdCargo);
                if (!ret.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }

            }

           
        }
        /// <summary>
        /// Creates the media record from the DTO's file fields. The file name fills the
        /// description, name and file fields, and the type id is always the fixed value set below.
        /// The new id goes to IdMidia only on success.
        /// </summary>
        private void InsertMidia(Context context, CadastroMaterialDTO MaterialDTO, Retorno retorno)
        {
            var midia = new TreinamentoCadastroDTO();
            midia.Descricao = MaterialDTO.NomeArquivo;
            midia.IdTipoMidia = 2708;
            midia.NomeArquivo = MaterialDTO.NomeArquivo;
            midia.Arquivo = MaterialDTO.NomeArquivo;
            midia.Extensao = MaterialDTO.Extensao;
            midia.Tamanho = MaterialDTO.Tamanho;
            midia.IdTipoArquivo = MaterialDTO.IdTipoArquivo.Value;
            midia.IdUsuario = MaterialDTO.IdUsuario.Value;
            midia.IdEmpresa = MaterialDTO.IdEmpresa;
            midia.DataInicio = DateTime.Now;
            midia.DataFim = new DateTime(2500,12,31);
            midia.Guid = MaterialDTO.GUID;
            midia.IdTipoTabMidia = MaterialDTO.IdTipoTabMidia;
            // The insert uses the shared context, so the media row is rolled back with the rest of
            // the transaction if a later step fails.
            var midiaRetorno = new TreinamentoBusiness().InsertTreinamentoCadastro(context, midia);
            if (!midiaRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = midiaRetorno.Mensagem;
                return;
            }
            IdMidia = midiaRetorno.Data;       

        }

        private void InsertMaterialMidia(Context context, CadastroMaterialDTO MaterialDTO, Retorno retorno)
        {
            // All active media links of this material are deactivated first, so only the link
            // created here remains active.
            new MaterialMidiaBusiness().DesativarPorIdMaterialAtivo(context, IdMaterial);
            var materialMidai = new MaterialMidiaDTO();
            materialMidai.IdMidia = IdMidia;
            materialMidai.IdMaterial = IdMaterial;
            var materialRetorno = new MaterialMidiaBusiness().InsertUpdateMaterialMidia(context, materialMidai);
            if (!materialRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = materialRetorno.Mensagem;
            }
        }

        private void InsertMaterialPreco(Context context, CadastroMaterialDTO MaterialDTO, Retorno retorno)
        {
            // Deactivating the current active prices before inserting keeps one active price row
            // per material, and the previous rows stay as history.
            new MaterialPrecoBusiness().DesativarPorIdMaterialAtivo(context, IdMaterial);
            var materialMidai = new MaterialPrecoDTO();
            materialMidai.ValorMinimo = MaterialDTO.ValorMinimo;
            materialMidai.ValorMaximo = MaterialDTO.ValorMaximo;
            materialMidai.ValorIdeal = MaterialDTO.ValorIdeal;
            materialMidai.IdMaterial = IdMaterial;
            // All three values are copied as they are, so an unchanged one is carried into the new
            // row.
            var materialRetorno = new MaterialPrecoBusiness().InsertUpdateMaterialPreco(context, materialMidai);
            if (!materialRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = materialRetorno.Mensagem;
            }
        }
    }
}
