/*
 * Bulk-loads schedule rows in one transaction, each row linking a user to a client on a date. For
 * every CargaAgendaDTO, SalvarAgendaUsuario resolves the user by CPF, the client by code or CNPJ,
 * and the functionality by name. It then calls AgendaBusiness.InsertClienteUsuario with those ids.
 * The first row that cannot be resolved or saved sets Sucesso to false and stops the loop, and
 * Processo then rolls back every row already inserted. The resolved ids are kept in the public
 * properties, which each row overwrites.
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
using WellaNix.Base;
using QualeMex.Usuarios;
using QualeMex.SolicitacaoMaterials;

namespace MibeTec.Usuarios
{
    public class ProcessoCargaAgenda : ProcessoGame
    {

        public int IdAgenda { get; set; }
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public int Ordem { get; set; }
        private List<CargaAgendaDTO> ListaAgenda { get; set; }
        /// <summary>
        /// IdIndicador is always 0 and DataReferencia is always the current time. Their setters do
        /// nothing.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoCargaAgenda(List<CargaAgendaDTO> listaAgenda)
        {
            ListaAgenda = listaAgenda;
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
                    SalvarAgendaUsuario(context, ListaAgenda, retorno);
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }


                    trans.Commit();
                }
            }
        }

        public void SalvarAgendaUsuario(Context context, List<CargaAgendaDTO> listaAgenda, Retorno retorno)
        {
            foreach (var agenda in listaAgenda)
            {
                // The user must be active and belong to the row's company. An empty CPF stores 0
                // instead of failing.
                if (!string.IsNullOrEmpty(agenda.CPF_Usuario))
                {
                    var usuario = context.Usuarios.Where(s => s.IdEmpresa == agenda.IdEmpresa && s.CPF == agenda.CPF_Usuario && s.Ativo).FirstOrDefault();
                    if (usuario == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Usuário não encontrado para o CPF " + agenda.CPF_Usuario;
                        return;
                    }
                    IdUsuario = usuario.Id;
                }
                else
                {
                    IdUsuario = 0;
                }

                // The client code is tried first. The CNPJ is tried only when the code finds no
                // active client. A code that matches nothing, with no CNPJ given, stores 0 without
                // an error.
                if (!string.IsNullOrEmpty(agenda.Cod_Cliente))
                {
                    BaseEntidade cliente = context.Cliente.Where(s => s.IdEmpresa == agenda.IdEmpresa && s.Codigo == agenda.Cod_Cliente && s.Ativo).FirstOrDefault();
                    if (cliente != null)
                    {
                        IdCliente = cliente.Id;
                    }
                    else if (!string.IsNullOrEmpty(agenda.CNPJ_Cliente))
                    {
                        // When the CNPJ lookup finds no active client either, the load stops with a
                        // message.
                        var clienteCnpj = context.Cliente.Where(s => s.IdEmpresa == agenda.IdEmpresa && s.CNPJ == agenda.CNPJ_Cliente && s.Ativo).FirstOrDefault();
                        if (clienteCnpj == null)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Cliente não encontrado para o CNPJ " + agenda.CNPJ_Cliente;
                            return;
                        }
                        IdCliente = clienteCnpj.Id;
                    }
                    else
                    {
                        IdCliente = 0;
                    }
                }
                else if (!string.IsNullOrEmpty(agenda.CNPJ_Cliente))
                {
                    var clienteCnpj = context.Cliente.Where(s => s.IdEmpresa == agenda.IdEmpresa && s.CNPJ == agenda.CNPJ_Cliente && s.Ativo).FirstOrDefault();
                    if (clienteCnpj == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Cliente não encontrado para o CNPJ " + agenda.CNPJ_Cliente;
                        return;
                    }
                    IdCliente = clienteCnpj.Id;
                }
                else
                {
                    IdCliente = 0;
                }

                if (!string.IsNullOrEmpty(agenda.Funcionalidade))
                {
                    // Unlike users and clients, functionalities are searched by name across all
                    // companies. The row takes the match's IdTipoFuncionalidade rather than its
                    // Id.
                    var funcionalidade = context.Funcionalidades.Where(s => s.Nome == agenda.Funcionalidade && s.Ativo).FirstOrDefault();
                    if (funcionalidade == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Funcionalidade não encontrada: " + agenda.Funcionalidade;
                        return;
                    }
                    IdTipoFuncionalidade = funcionalidade.IdTipoFuncionalidade;
                }
                else
                {
                    IdTipoFuncionalidade = 0;
                }

                /*Incluindo Usuario com Cliente*/
                var ret = new AgendaBusiness().InsertClienteUsuario(context, IdUsuario, IdCliente, Convert.ToDateTime(agenda.Data), IdTipoFuncionalidade, Convert.ToInt16(agenda.Ordem), 8801);
                if (!ret.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                    return;
                }

            }

            return;
        }

    }
}
