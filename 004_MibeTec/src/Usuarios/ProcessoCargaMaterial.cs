/*
 * Bulk-loads materials from rows in one transaction and skips any that are already registered.
 * SalvarMaterial builds a CadastroMaterialDTO for each row. It resolves category and form names to
 * ids within the row's company, converts the value limits to decimals, and asks
 * MaterialBusiness.ExisteCadastro whether the material exists. New materials are inserted through
 * ProcessoCadastroMaterial.InsertMaterial in the shared context. The first failure stops the loop,
 * and Processo rolls back all earlier inserts.
 */
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MibeTec.Global;
using MibeTec.Estoque;
using MibeTec.SolicitacaoMaterials;
using QualeMex.SolicitacaoMaterials;

namespace MibeTec.Usuarios
{
    public class ProcessoCargaMaterial : ProcessoGame
    {

        private List<CargaMaterialDTO> ListaMaterial { get; set; }
        /// <summary>
        /// IdIndicador is always 0 and DataReferencia is always now. Setting either has no effect.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoCargaMaterial(List<CargaMaterialDTO> listaMaterial)
        {
            ListaMaterial = listaMaterial;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    SalvarMaterial(context, ListaMaterial, retorno);
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }


                    trans.Commit();
                }
            }
        }

        public void SalvarMaterial(Context context, List<CargaMaterialDTO> listaMaterial, Retorno retorno)
        {
            foreach (var material in listaMaterial)
            {
                var materialDTO = new CadastroMaterialDTO();

                // A named category must exist and be active for that company, or FirstOrDefault
                // returns null and .Id throws; an empty name leaves the material without one.
                if (!string.IsNullOrEmpty(material.Categoria))
                {
                    materialDTO.IdCategoriaMaterial = context.CategoriaMaterials.Where(s => s.IdEmpresa == material.IdEmpresa && s.Nome == material.Categoria && s.Ativo).FirstOrDefault().Id;
                }
                else
                {
                    materialDTO.IdCategoriaMaterial = null;
                }

                if (!string.IsNullOrEmpty(material.Formulario))
                {
                    // Form names are resolved the same way, against the company's active forms.
                    materialDTO.IdFormulario = context.Formularios.Where(s => s.IdEmpresa == material.IdEmpresa && s.Nome == material.Formulario && s.Ativo).FirstOrDefault().Id;
                }
                else
                {
                    materialDTO.IdFormulario = null;
                }

                materialDTO.Codigo = material.Codigo;
                materialDTO.CA = material.CA;
                materialDTO.Nome = material.Nome;
                materialDTO.Descricao = material.Descricao;
                // Convert.ToDecimal turns a null limit into 0 and throws on text that is not a
                // number. Nothing here catches that exception.
                materialDTO.ValorMinimo = Convert.ToDecimal(material.ValorMinimo);
                materialDTO.ValorMaximo = Convert.ToDecimal(material.ValorMaximo);
                materialDTO.ValorIdeal = Convert.ToDecimal(material.ValorIdeal);
                materialDTO.IdEmpresa = material.IdEmpresa;

                // Rows that ExisteCadastro reports as already present are passed over without an
                // error.
                if (!MaterialBusiness.ExisteCadastro(context, materialDTO))
                {
                    /*Incluindo Material*/
                    var ret = new Retorno();
                    // Each insert uses a fresh Retorno. On failure, its message is copied to the
                    // caller's Retorno before the loop stops.
                    new ProcessoCadastroMaterial(materialDTO).InsertMaterial(context, materialDTO, ret);
                    if (!ret.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = ret.Mensagem;
                        return;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }

            }

            return;
        }

    }
}
