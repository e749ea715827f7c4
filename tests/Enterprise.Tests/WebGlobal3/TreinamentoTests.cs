/*
 * Covers training media and client extraction over SOAP. The first test inserts a training, finds
 * it by description and updates it with an empty file name, which keeps the stored file. It then
 * deactivates the training, moving it from the active list to the inactive one. The second test
 * builds a client with its address, city, state, chain and network chain, plus an inactive client.
 * It checks the rows SelectExtrairClientes returns for the company.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The training media cadastro of ServiceWebGlobal over SOAP: InsertTreinamento (ProcessoCadastroTreinamento),
    /// SelectCadastroTreinamento, AlterarTreinamento (an empty file name keeps the stored one), SelectTreinamentoUpdate
    /// and AtivarDesativarTreinamento; SelectExtrairClientes lists the company's clients for a spreadsheet.
    /// </summary>
    [Collection("Servidor")]
    public class TreinamentoTests
    {
        public TreinamentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OTreinamentoIncluidoEAlteradoVoltaNaListaEDesativadoMudaDeLista()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var empresa = usuario.IdEmpresa.Value;
            var tipo = Web.Valor();
            var descricao = Cadastro.Unico("Manual ");
            // One tipo value fills both the media kind and the file kind, and the dates give the
            // training a whole year of validity.
            var treinamento = new TreinamentoCadastroDTO { Descricao = descricao, NomeArquivo = "manual.pdf", Extensao = "pdf", Tamanho = "300", IdTipoMidia = tipo, IdTipoArquivo = tipo, IdUsuario = usuario.Id, IdEmpresa = empresa, DataInicio = new DateTime(2021, 1, 1), DataFim = new DateTime(2021, 12, 31) };
            var servico = Web.Servico;

            Assert.Equal("Treinamento salvo com sucesso", servico.InsertTreinamento(treinamento).Mensagem);
            // "Manual" matches the unique description's prefix, and this fresh company has no
            // other training.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroTreinamento(empresa, true, "Manual")));
            Assert.Equal(usuario.Nome, linha["Usuario"]);
            // The id comes from the list row so that the same DTO can drive the update and the
            // reads that follow.
            treinamento.Id = (int)linha["Id"];
            treinamento.Descricao = descricao + " 2";
            // An empty file name is sent on purpose: the read-back still shows "manual.pdf", so
            // the stored file is kept.
            treinamento.NomeArquivo = "";

            Assert.Equal("Treinamento alterado com sucesso", servico.AlterarTreinamento(treinamento).Mensagem);
            var lido = Web.Dados(servico.SelectTreinamentoUpdate(treinamento.Id));
            Assert.Equal(descricao + " 2", lido.Descricao);
            Assert.Equal("manual.pdf", lido.NomeArquivo);

            Assert.True(servico.AtivarDesativarTreinamento(treinamento.Id).Sucesso);
            // A null search text lists the company's whole active or inactive list. The
            // deactivated training is in the inactive list only.
            Assert.Empty(Web.Linhas(servico.SelectCadastroTreinamento(empresa, true, null)));
            Assert.Single(Web.Linhas(servico.SelectCadastroTreinamento(empresa, false, null)));
        }

        [Fact]
        public void OsClientesDaEmpresaSaoExtraidosComSeuEndereco()
        {
            var empresa = Cadastro.Empresa();
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Estado", UF = "ZX" });
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = estado.Id });
            var rede = Cadastro.Salvar(new WellaNix.Clientes.Rede { Nome = "Rede", IdEmpresa = empresa.Id });
            var bandeira = Cadastro.Salvar(new WellaNix.Clientes.Bandeira { Nome = "Bandeira", IdRede = rede.Id, IdEmpresa = empresa.Id });
            // The client reaches its network chain through the bandeira, and reaches city and
            // state through the address linked below. The extraction reads all of these.
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "B Cliente", CNPJ = "1", IdBandeira = bandeira.Id, IdEmpresa = empresa.Id });
            var endereco = Cadastro.Salvar(new WellaNix.Global.Endereco { Logradouro = "Rua C", IdCidade = cidade.Id });
            Cadastro.Salvar(new WellaNix.Clientes.ClienteEndereco { IdCliente = cliente.Id, IdEndereco = endereco.Id });
            // An inactive client is added to show that extraction includes inactive clients as
            // well.
            Web.Inativo(new WellaNix.Clientes.Cliente { Nome = "A Inativo", IdEmpresa = empresa.Id });

            var linhas = Web.Linhas(Web.Servico.SelectExtrairClientes(empresa.Id));

            // Rows come back ordered by name, so "A Inativo" is first and the linked client is at
            // index 1. That is why the address columns below are read from that index.
            Assert.Equal(new object[] { "A Inativo", "B Cliente" }, Array.ConvertAll(linhas, l => l["Nome"]));
            Assert.Equal("Rua C", linhas[1]["Logradouro"]);
            Assert.Equal(cidade.Nome, linhas[1]["Cidade"]);
            Assert.Equal("ZX", linhas[1]["UF"]);
            Assert.Equal("Rede", linhas[1]["Rede"]);
        }
    }
}
