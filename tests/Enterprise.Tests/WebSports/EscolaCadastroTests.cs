/*
 * Drives a school, which is a client row, through the service. The tests save it with an address
 * and read back its normalized fields, list its court pictures and app status before and after
 * toggles, list the company's schools with their account keys, and keep its weekly hours and
 * documents. InsertEscola reports only success, so the first test finds the new id by its unique
 * name in the database context. Names from Cadastro.Unico keep searches from matching rows left by
 * other tests in the shared database.
 */
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Clientes;
using QualeMex.Escolas;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school (a client) over SOAP: InsertEscola (ProcessoInsertUpdateEscola) saves it with its
    /// address and BS2 account key; the picture list shows its courts and its app status, which
    /// InsertUpdateEscolaStatusApp turns off; its weekly hours refuse an overlap; its documents and
    /// the school itself are toggled. SelectEscola lists the company's active schools by name with
    /// their account key, narrowed by a search text or ids.
    /// </summary>
    [Collection("Servidor")]
    public class EscolaCadastroTests
    {
        public EscolaCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AEscolaESalvaComEnderecoEListadaComQuadraEStatusDoApp()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            // The city is saved under this state, so the address's city and UF below can be
            // matched to it.
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "X" + Cadastro.Unico("").Substring(0, 1) });
            Cadastro.Salvar(new Cidade { Nome = "Jundiai", IdEstado = estado.Id });
            var nome = Cadastro.Unico("Escola ");
            var escola = new EscolaDTO
            {
                Nome = nome, RazaoSocial = "Escola Ltda", CNPJ = "11.222.333/0001-81", IdEmpresa = empresa.Id, ChaveConta = "chave-1",
                ListaClienteEndereco = new List<ClienteEnderecoDTO> { new ClienteEnderecoDTO { Endereco = new EnderecoDTO { Logradouro = "Rua C", Numero = "7", Bairro = "Centro", CEP = "13200000", Cidade = "Jundiai", UF = estado.UF, Latitude = -23.1, Longitude = -46.8 } } },
            };

            Assert.True(s.InsertEscola(escola).Sucesso);
            int id;
            using (var contexto = new SydeRo.Context())
                id = contexto.Cliente.Single(c => c.Nome == nome).Id;
            var lida = s.SelectEscolaPorId(id, 0, empresa.Id).Data;
            // The CNPJ comes back as 11222333000181, showing that the save keeps digits only, and
            // the one address is kept.
            Assert.Equal(new object[] { "11222333000181", "chave-1", "Rua C" }, new object[] { lida.CNPJ, lida.ChaveConta, Assert.Single(lida.ListaClienteEndereco).Endereco.Logradouro });

            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Society", IdEmpresa = empresa.Id });
            var quadra = Cadastro.Salvar(new Quadra { Nome = "Quadra 1", IdTipoQuadra = tipo.Id, IdCliente = id, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new QuadraImagem { IdQuadra = quadra.Id, GUID = "q", Imagem = "q1.png" });
            // One row comes back per court picture. Its Endereco joins street, number, district,
            // city and UF in the shape "Rua C, 7 - Centro - Jundiai/UF".
            var imagem = Assert.Single(s.SelectEscolaImagens(0, empresa.Id, new[] { id }, "Escola").Data);
            Assert.Equal(new object[] { id, "Quadra 1", "Ativo", "Ativo", "Rua C, 7 - Centro - Jundiai/" + estado.UF },
                new object[] { imagem.IdEscola, imagem.Quadra, imagem.Status, imagem.StatusApp, imagem.Endereco });
            // Only the ending is checked, so any prefix the service adds to the saved file name is
            // allowed.
            Assert.EndsWith("q1.png", imagem.Imagem);
            // InsertUpdateEscolaStatusApp turns the app status from Ativo to Inativo. The next
            // read filters by name with null ids.
            Assert.True(s.InsertUpdateEscolaStatusApp(id, 0, empresa.Id).Sucesso);
            Assert.Equal("Inativo", Assert.Single(s.SelectEscolaImagens(0, empresa.Id, null, nome).Data).StatusApp);

            // After the school is deactivated, SelectEscolaPorId returns null Data. The picture
            // list still shows the school, now with Status Inativo.
            Assert.True(s.AtivarDesativarEscola(id, 0, empresa.Id).Sucesso);
            Assert.Null(s.SelectEscolaPorId(id, 0, empresa.Id).Data);
            Assert.Equal("Inativo", Assert.Single(s.SelectEscolaImagens(0, empresa.Id, null, nome).Data).Status);
        }

        [Fact]
        public void AListaDeEscolasTrazAsAtivasPorNomeComAChaveDaConta()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var marca = Cadastro.Unico("Rede");
            var beta = Cadastro.Salvar(new Cliente { Nome = marca + " Beta", RazaoSocial = "Beta Ltda", IdEmpresa = empresa.Id });
            var alfa = Cadastro.Salvar(new Cliente { Nome = marca + " Alfa", RazaoSocial = "Alfa Ltda", IdEmpresa = empresa.Id });
            var fechada = Cadastro.Salvar(new Cliente { Nome = marca + " Fechada", IdEmpresa = empresa.Id });
            using (var contexto = new SydeRo.Context())
            {
                // Ativo is cleared directly in the database, so this school exists but must be
                // left out of every list.
                contexto.Cliente.Find(fechada.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // Only the Beta school gets an account key, so the Alfa school must come back without
            // one.
            Cadastro.Salvar(new ClienteContaBS2 { IdCliente = beta.Id, Chave = "chave-beta" });

            var todas = s.SelectEscola(0, empresa.Id, null, null);
            Assert.True(todas.Sucesso, todas.Mensagem);
            // Alfa comes first although it was saved after Beta, so the list is ordered by name.
            // The trailing space after Alfa shows that its ChaveConta is null or empty, and the
            // closed school is absent.
            Assert.Equal(new[] { alfa.Nome + " ", beta.Nome + " chave-beta" }, todas.Data.Select(e => e.Nome + " " + e.ChaveConta));
            // The search text "Beta Ltda" matches RazaoSocial, not only Nome.
            Assert.Equal(new[] { beta.Id }, s.SelectEscola(0, empresa.Id, null, "Beta Ltda").Data.Select(e => e.Id));
            // An empty search text together with an id array narrows the list to those ids.
            Assert.Equal(new[] { alfa.Id }, s.SelectEscola(0, empresa.Id, new[] { alfa.Id }, "").Data.Select(e => e.Id));
        }

        [Fact]
        public void OHorarioDaEscolaNaoSeSobrepoeESeusDocumentosSaoDesativados()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);

            // One request covers days 5901 and 5902 from 07:00 to 18:00. The next request puts
            // 17:00–19:00 on 5902, which overlaps by one hour, and is refused.
            Assert.True(s.InsertUpdateEscolaCargaHoraria(new EscolaCargaHorariaDTO { IdCliente = escola.Id, IdDiaSemana = new[] { 5901, 5902 }, HoraInicio = "07:00", HoraTermino = "18:00" }).Sucesso);
            Assert.False(s.InsertUpdateEscolaCargaHoraria(new EscolaCargaHorariaDTO { IdCliente = escola.Id, IdDiaSemana = new[] { 5902 }, HoraInicio = "17:00", HoraTermino = "19:00" }).Sucesso);
            var horarios = s.SelectEscolaCargaHorariaPorEscola(escola.Id, 0, empresa.Id).Data;
            // The two-day request became one row per day, listed as Segunda and Terca, so
            // horarios[1] is the 5902 row.
            Assert.Equal(new[] { "Segunda", "Terca" }, horarios.Select(h => h.NomeDiaSemana));
            // Passing that row's Id edits it in place. The new 08:00–12:00 span lies inside the
            // row's old span, and the edit still succeeds, so the overlap check does not count the
            // row being edited.
            Assert.True(s.InsertUpdateEscolaCargaHoraria(new EscolaCargaHorariaDTO { Id = horarios[1].Id, IdCliente = escola.Id, IdDiaSemana = new[] { 5902 }, HoraInicio = "08:00", HoraTermino = "12:00" }).Sucesso);
            var terca = s.SelectEscolaCargaHorariaPorId(horarios[1].Id, 0, empresa.Id).Data;
            Assert.Equal(new object[] { 5902, "08:00", "12:00" }, new object[] { Assert.Single(terca.IdDiaSemana), terca.HoraInicio, terca.HoraTermino });
            Assert.True(s.AtivarDesativarEscolaCargaHoraria(terca.Id, 0, empresa.Id).Sucesso);
            // The toggled row stays in the per-school list with Ativo false.
            Assert.False(s.SelectEscolaCargaHorariaPorEscola(escola.Id, 0, empresa.Id).Data.Single(h => h.Id == terca.Id).Ativo);

            Assert.True(s.InsertUpdateClienteDocumento(new ClienteDocumentoDTO { IdCliente = escola.Id, Documento = new DocumentoDTO { GUID = "c1", Arquivo = "cnpj.pdf", IdTipoDocumento = 7905 } }).Sucesso);
            var documento = Assert.Single(s.SelectClienteDocumento(escola.Id, 0, empresa.Id).Data);
            Assert.Equal(new object[] { "cnpj.pdf", "CartaoCNPJ" }, new object[] { documento.Documento.Arquivo, documento.Documento.TipoDocumento.Nome });
            Assert.True(s.AtivarDesativarClienteDocumento(documento.Id, 0, empresa.Id).Sucesso);
            // Unlike student and guardian documents, a toggled client document stays in its list
            // with Ativo false.
            Assert.False(Assert.Single(s.SelectClienteDocumento(escola.Id, 0, empresa.Id).Data).Ativo);
        }
    }
}
