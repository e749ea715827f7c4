/*
 * Feeds spreadsheet rows to the ServiceWebGlobal load operations through Web.Servico and reads the
 * results back through its other operations or SydeRo.Context. Each test first saves, in a new
 * company, the rows that the loads look up by code, name, CPF or CNPJ. It then checks that a good
 * load returns the success message and stores the right links. The user test also sends a row with
 * an unknown code and checks that the load returns Erro and leaves no user. In the second test
 * later loads rest on earlier ones: the agenda row finds the loaded client by code CL1, and the
 * EPI row finds it by CNPJ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The spreadsheet loads of ServiceWebGlobal over SOAP: ImportarCargaUsuario (users with their structure, role,
    /// channel and superior found by code), ImportarCargaCliente (clients with their address found by city and UF),
    /// ImportarCargaAgenda (visits found by CPF, client code and feature name) and ImportarCargaUsuarioEPI (stock
    /// found by CPF, CNPJ and material code); a row naming an unknown code undoes the whole load.
    /// </summary>
    [Collection("Servidor")]
    public class CargaTests
    {
        public CargaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// The exact message every failed load returns; it is compared whole.
        /// </summary>
        const string Erro = "Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!";

        [Fact]
        public void OsUsuariosCarregadosGanhamSuaEstruturaEUmCodigoDesconhecidoDesfazACarga()
        {
            var empresa = Cadastro.Empresa();
            var gerente = Cadastro.Usuario(empresa, "s");
            // These structure rows carry the codes CN, DR, RG and FL that the loaded row names.
            // The regional belongs to the channel.
            var canal = Cadastro.Salvar(new Canal { Nome = "C", Descricao = "C", Codigo = "CN", IdEmpresa = empresa.Id });
            var diretoria = Cadastro.Salvar(new Diretoria { Nome = "D", Descricao = "D", Codigo = "DR", IdEmpresa = empresa.Id });
            var regional = Cadastro.Salvar(new Regional { Nome = "R", Descricao = "R", Codigo = "RG", IdCanal = canal.Id, IdEmpresa = empresa.Id });
            var filial = Cadastro.Salvar(new Filial { Nome = "F", Descricao = "F", Codigo = "FL", IdEmpresa = empresa.Id });
            // The role is found by its name, Promotor, not by a code.
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            // The superior is found by the manager's CPF.
            var linha = new CargaUsuarioDTO { IdEmpresa = empresa.Id, CPF = "11122233344", Codigo = "U1", Nome = Cadastro.Unico("Carregado "), Cargo = "Promotor", CPF_Superior = gerente.CPF, Codigo_Diretoria = "DR", Codigo_Regional = "RG", Codigo_Filial = "FL", Codigo_Canal = "CN" };
            var servico = Web.Servico;

            Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaUsuario(new List<CargaUsuarioDTO> { linha }).Mensagem);
            // The loaded user is found by name in the company's superior list, then read for
            // editing. Its six ids must match the saved rows in this order.
            var lido = Web.Dados(servico.SelectUsuarioUpdate(Assert.Single(Web.Dados(servico.SelectComboSuperior(empresa.Id)), u => u.Nome == linha.Nome).Id));
            Assert.Equal(new[] { diretoria.Id, regional.Id, filial.Id, cargo.Id, canal.Id, gerente.Id }, new[] { lido.IdDiretoria, lido.IdRegional, lido.IdFilial, lido.IdCargo, lido.IdCanal, lido.IdSuperior });

            // DR is the only diretoria code of this company, so XX finds nothing.
            var errada = new CargaUsuarioDTO { IdEmpresa = empresa.Id, CPF = "55566677788", Nome = Cadastro.Unico("Errado "), Cargo = "Promotor", Codigo_Diretoria = "XX", Codigo_Regional = "RG", Codigo_Filial = "FL", Codigo_Canal = "CN" };
            Assert.Equal(Erro, servico.ImportarCargaUsuario(new List<CargaUsuarioDTO> { errada }).Mensagem);
            // The refused user is not listed, so the failed load left no user behind.
            Assert.DoesNotContain(Web.Dados(servico.SelectComboSuperior(empresa.Id)), u => u.Nome == errada.Nome);
        }

        [Fact]
        public void OsClientesAgendaEEPIsCarregadosSaoGravados()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            // A city in a new state, ZK, which the client load finds by name and UF.
            var cidade = Cadastro.Salvar(new Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = Cadastro.Salvar(new Estado { Nome = "E", UF = "ZK" }).Id });
            // The agenda load matches this feature by its unique name. Type 910 keeps its agenda
            // apart from the 938 and 902 agendas below.
            var funcionalidade = Cadastro.Salvar(new WellaNix.Areas.Funcionalidade { Nome = Cadastro.Unico("Visita "), IdTipoFuncionalidade = 910 });
            var material = Cadastro.Salvar(new WellaNix.SolicitacaoMaterials.Material { Nome = "Luva", Codigo = "LV1", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            // Coordinates travel as text in the load row.
            Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaCliente(new List<CargaClienteDTO> { new CargaClienteDTO { IdEmpresa = empresa.Id, Codigo = "CL1", Nome = "Loja Carregada", CNPJ = "99888777000166", Logradouro = "Rua F", Numero = "1", CEP = "01001000", Bairro = "B", Cidade = cidade.Nome, UF = "ZK", Latitude = "-23.5", Longitude = "-46.6" } }).Mensagem);
            // The new company has only this client, so exactly one extracted row is expected.
            var linha = Assert.Single(Web.Linhas(servico.SelectExtrairClientes(empresa.Id)));
            Assert.Equal("Rua F", linha["Logradouro"]);
            Assert.Equal(cidade.Nome, linha["Cidade"]);

            // The agenda row finds the user by CPF, the client by code CL1 and the feature by
            // name. The date is sent as text.
            Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaAgenda(new List<CargaAgendaDTO> { new CargaAgendaDTO { IdEmpresa = empresa.Id, CPF_Usuario = usuario.CPF, Cod_Cliente = "CL1", Data = "2021-10-04", Funcionalidade = funcionalidade.Nome, Ordem = 2 } }).Mensagem);
            // Read back for 4 October 2021, the visit carries the client's name and order 2.
            var visita = Assert.Single(Web.Dados(servico.SelectAgendaCarteiraCliente(usuario.Id, new DateTime(2021, 10, 4))));
            Assert.Equal("Loja Carregada", visita.Cliente);
            Assert.Equal(2, visita.OrdemVisita);
            // CL2 and CL3 are saved directly, outside the client load.
            foreach (var codigo in new[] { "CL2", "CL3" })
                Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = codigo, Codigo = codigo, IdEmpresa = empresa.Id });
            foreach (var tipo in new[] { 938, 902 })
            {
                var servicos = Cadastro.Salvar(new WellaNix.Areas.Funcionalidade { Nome = Cadastro.Unico("Serviço "), IdTipoFuncionalidade = tipo });
                // Sends two rows, for CL2 and CL3, on the same day with the same feature.
                Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaAgenda(new[] { "CL2", "CL3" }.Select(codigo => new CargaAgendaDTO { IdEmpresa = empresa.Id, CPF_Usuario = usuario.CPF, Cod_Cliente = codigo, Data = "2021-10-05", Funcionalidade = servicos.Nome, Ordem = 1 }).ToList()).Mensagem);
                using (var contexto = new SydeRo.Context())
                    Assert.Single(contexto.Agendas.Where(a => a.IdUsuario == usuario.Id && a.IdTipoFuncionalidade == tipo));
            }

            // The EPI row finds the user by CPF, the client by the CNPJ loaded above and the
            // material by code LV1.
            Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaUsuarioEPI(new List<CargaUsuarioEPIDTO> { new CargaUsuarioEPIDTO { IdEmpresa = empresa.Id, IdUsuario = usuario.Id, CPFUsuario = usuario.CPF, CNPJCliente = "99888777000166", CodigoMaterial = "LV1", Qtde = "3" } }).Mensagem);
            // Qtde is sent as the text 3 and must be stored as the number 3 against material LV1.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(3, contexto.Set<WellaNix.EPIs.EstoqueEPI>().Single(e => e.IdMaterial == material.Id).Qtde);
        }
    }
}
