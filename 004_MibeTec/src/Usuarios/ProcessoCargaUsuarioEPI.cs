/*
 * Bulk-loads EPI entries assigned to users, in one transaction. For each CargaUsuarioEPIDTO,
 * SalvarUsuarioEPIUsuario turns the CPF, client CNPJ and material code into ids. It fills an
 * EstoqueEPIDTO with those ids, the quantity, the company and the row's IdUsuario as the including
 * user. It then inserts the entry through EstoqueEPIBusiness.InsertEPI in the shared context. The
 * first row that fails stops the loop, and Processo rolls back every row inserted before it.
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
using MibeTec.EPIs;
using QualeMex.EPIs;

namespace MibeTec.Usuarios
{
    public class ProcessoCargaUsuarioEPI : ProcessoGame
    {
        private List<CargaUsuarioEPIDTO> ListaUsuarioEPI { get; set; }
        /// <summary>
        /// IdIndicador is fixed at 0 and DataReferencia at the current time. Both setters ignore
        /// their value.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoCargaUsuarioEPI(List<CargaUsuarioEPIDTO> listaUsuarioEPI)
        {
            ListaUsuarioEPI = listaUsuarioEPI;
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
                    /* inserindo dados da tabela EstoqueEPI */
                    SalvarUsuarioEPIUsuario(context, ListaUsuarioEPI, retorno);
                    // A failed row leaves Sucesso false, and the rollback here discards the rows
                    // already inserted in this load.
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }


                    trans.Commit();
                }
            }
        }

        public void SalvarUsuarioEPIUsuario(Context context, List<CargaUsuarioEPIDTO> listaUsuarioEPI, Retorno retorno)
        {
            // Rows are handled in list order, so the row named in the message is the first bad
            // one.
            foreach (var UsuarioEPI in listaUsuarioEPI)
            {
                var estoqueEPI = new EstoqueEPIDTO();

                // Worker by CPF, client by CNPJ and material by code must each exist and be active
                // in the same company, or the load stops and reports the row; an empty key stores 0.
                if (!string.IsNullOrEmpty(UsuarioEPI.CPFUsuario))
                {
                    var usuario = context.Usuarios.Where(s => s.IdEmpresa == UsuarioEPI.IdEmpresa && s.CPF == UsuarioEPI.CPFUsuario  && s.Ativo).FirstOrDefault();
                    if (usuario == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Usuário não encontrado ou inativo: " + UsuarioEPI.CPFUsuario;
                        return;
                    }
                    estoqueEPI.IdUsuario = usuario.Id;
                }
                else
                {
                    estoqueEPI.IdUsuario = 0;
                }

                if (!string.IsNullOrEmpty(UsuarioEPI.CNPJCliente))
                {
                    var cliente = context.Cliente.Where(s => s.IdEmpresa == UsuarioEPI.IdEmpresa && s.CNPJ == UsuarioEPI.CNPJCliente && s.Ativo).FirstOrDefault();
                    if (cliente == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Cliente não encontrado ou inativo: " + UsuarioEPI.CNPJCliente;
                        return;
                    }
                    estoqueEPI.IdCliente = cliente.Id;
                }
                else
                {
                    estoqueEPI.IdCliente = 0;
                }

                if (!string.IsNullOrEmpty(UsuarioEPI.CodigoMaterial))
                {
                    var material = context.Materials.Where(s => s.IdEmpresa == UsuarioEPI.IdEmpresa && s.Codigo == UsuarioEPI.CodigoMaterial && s.Ativo).FirstOrDefault();
                    if (material == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Material não encontrado ou inativo: " + UsuarioEPI.CodigoMaterial;
                        return;
                    }
                    estoqueEPI.IdMaterial = material.Id;
                }
                else
                {
                    estoqueEPI.IdMaterial = 0;
                }

                // Convert.ToInt32 turns a null quantity into 0 and throws on text that is not a
                // whole number. That exception is not caught here.
                estoqueEPI.Qtde = Convert.ToInt32(UsuarioEPI.Qtde);
                // The including user is the row's IdUsuario, not the user resolved from the CPF
                // above.
                estoqueEPI.IdUsuarioInclusao = UsuarioEPI.IdUsuario;
                estoqueEPI.IdEmpresa = UsuarioEPI.IdEmpresa;

                /* insere relação usuario e epi */
                var ret = new EstoqueEPIBusiness().InsertEPI(context, estoqueEPI);
                if (!ret.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                    return;
                }
            }
        }

    }
}
