/*
 * Exercises the staff SOAP service against the shared server fixture. Staff users are saved
 * through InsertFuncionario with schools, role, channel, directorate, regional and branch. They
 * are read back through the filtered list, the export, the form, the CPF and JSON look-ups, then
 * toggled off. Other tests cover a user's weekly hours, where overlapping slots on one weekday are
 * refused, and staff documents, which leave the list once turned off. Users for those tests come
 * from Cadastro.Usuario, and one test reads the user row directly to see what an edit stored.
 */
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using QualeMex.Global;
using QualeMex.Sports;
using QualeMex.Usuarios;
using WellaNix.Cargos;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school's staff over SOAP: InsertFuncionario (ProcessoInsertUpdateFuncionario) saves the user
    /// with its schools (an edit unlinks one taken off), directorate, regional, branch, role and channel; the list, its
    /// export, the form, the look-ups and the toggle read it back; its weekly hours refuse an
    /// overlap; its documents leave the list when turned off.
    /// </summary>
    [Collection("Servidor")]
    public class FuncionarioTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit supply the Servidor collection's shared instance; the
        /// tests reach the server through Web.Servico and the database context.
        /// </summary>
        public FuncionarioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OFuncionarioESalvoComEscolaECargoEEditado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var canal = Cadastro.Salvar(new Canal { Nome = "Canal", IdEmpresa = empresa.Id });
            var cargo = Cadastro.Salvar(new Cargo { Nome = "Professor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            // Eleven hex characters of a new Guid give a CPF that differs between runs, reused as
            // the login.
            var cpf = System.Guid.NewGuid().ToString("N").Substring(0, 11);
            var nome = Cadastro.Unico("Professor ");
            // IdCliente is an array, so one staff member can belong to several schools; the
            // address is sent empty.
            var funcionario = new FuncionarioDTO
            {
                Nome = nome, CPF = cpf, Login = cpf, Senha = "123", IdEmpresa = empresa.Id, IdCliente = new[] { escola.Id }, IdCargo = cargo.Id, IdCanal = canal.Id,
                IdDiretoria = Cadastro.Salvar(new Diretoria { Nome = "Diretoria", Descricao = "D", IdEmpresa = empresa.Id }).Id,
                IdRegional = Cadastro.Salvar(new Regional { Nome = "Regional", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id }).Id,
                IdFilial = Cadastro.Salvar(new Filial { Nome = "Filial", Codigo = "F1", Descricao = "F", IdEmpresa = empresa.Id }).Id,
                Endereco = new EnderecoDTO(),
            };

            Assert.True(s.InsertFuncionario(funcionario).Sucesso);

            // The list is filtered by name, role, the array value 1 and school, and is expected to
            // hold this user alone.
            var lido = Assert.Single(s.SelectFuncionario(0, empresa.Id, nome, new[] { cargo.Id }, new[] { 1 }, new[] { escola.Id }).Data);
            // The list row carries the names of every linked record and the single school id.
            Assert.Equal(new object[] { cpf, escola.Nome, "Professor", "Canal", "Regional", "Filial", "Diretoria", escola.Id },
                new object[] { lido.CPF, lido.Escola, lido.Cargo, lido.Canal, lido.Regional, lido.Filial, lido.Diretoria, Assert.Single(lido.IdCliente) });
            var form = s.SelectFuncionarioPorId(lido.Id, 0, empresa.Id).Data;
            Assert.Equal(new object[] { nome, cargo.Id, canal.Id, escola.Nome }, new object[] { form.Nome, form.IdCargo, form.IdCanal, Assert.Single(form.ListaCliente).Nome });
            // Setting the Id turns the next save into an edit of the same user.
            funcionario.Id = lido.Id;
            funcionario.Nome = nome + " B";
            Assert.True(s.InsertFuncionario(funcionario).Sucesso);
            Assert.Equal(nome + " B", s.SelectFuncionarioPorCPF(cpf, 0, empresa.Id).Data.Nome);
            // The look-up returns JSON text; parsed, it holds only this user under the school,
            // with the edited name.
            Assert.Equal(nome + " B", (string)Assert.Single(JArray.Parse(s.SelectFuncionarioAutoComplete(0, empresa.Id, escola.Id).Data))["Nome"]);
            // The export's first table has one row for the name, with the role name in its Cargo
            // column.
            var exportado = Assert.Single(s.SelectFuncionarioExtrair(0, empresa.Id, nome, null, null, null).Data.Tables[0].Rows.Cast<DataRow>());
            Assert.Equal("Professor", exportado["Cargo"]);

            // The toggle takes only the user id and company, unlike the other toggles.
            Assert.True(s.AtivarDesativarFuncionario(lido.Id, empresa.Id).Sucesso);
            Assert.Empty(s.SelectFuncionario(0, empresa.Id, nome, null, new[] { 1 }, null).Data);
            // After the toggle, the list filtered by 1 is empty and the CPF look-up returns null
            // data.
            Assert.Null(s.SelectFuncionarioPorCPF(cpf, 0, empresa.Id).Data);
        }

        [Fact]
        public void ASenhaNovaESalvaComOLoginEmBrancoEAEscolaTiradaDeixaDeSerDoFuncionario()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var canal = Cadastro.Salvar(new Canal { Nome = "Canal", IdEmpresa = empresa.Id });
            var cpf = System.Guid.NewGuid().ToString("N").Substring(0, 11);
            var funcionario = new FuncionarioDTO
            {
                Nome = Cadastro.Unico("Professor "), CPF = cpf, Login = cpf, Senha = "123", IdEmpresa = empresa.Id, IdCliente = new[] { escola.Id, Web.Escola(empresa).Id }, IdCanal = canal.Id,
                IdCargo = Cadastro.Salvar(new Cargo { Nome = "Professor", IdTipoCargo = 301, IdEmpresa = empresa.Id }).Id,
                IdDiretoria = Cadastro.Salvar(new Diretoria { Nome = "Diretoria", Descricao = "D", IdEmpresa = empresa.Id }).Id,
                IdRegional = Cadastro.Salvar(new Regional { Nome = "Regional", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id }).Id,
                IdFilial = Cadastro.Salvar(new Filial { Nome = "Filial", Codigo = "F1", Descricao = "F", IdEmpresa = empresa.Id }).Id,
                Endereco = new EnderecoDTO(),
            };
            Assert.True(s.InsertFuncionario(funcionario).Sucesso);

            // The id is found by CPF because the insert does not hand it back.
            funcionario.Id = s.SelectFuncionarioPorCPF(cpf, 0, empresa.Id).Data.Id;
            // A null login, a new password and one school are sent to check how the edit treats
            // each.
            funcionario.Login = null;
            funcionario.Senha = "456";
            funcionario.IdCliente = new[] { escola.Id };
            Assert.True(s.InsertFuncionario(funcionario).Sucesso);
            // The school left out of the edit is no longer linked to the user.
            Assert.Equal(new[] { escola.Id }, s.SelectFuncionarioPorId(funcionario.Id, 0, empresa.Id).Data.IdCliente);

            using (var contexto = new SydeRo.Context())
            {
                // The row is read directly: the blank login kept the CPF and the password column
                // holds 456 as sent.
                var usuario = contexto.Usuarios.Single(u => u.Id == funcionario.Id);
                Assert.Equal(new[] { cpf, "456" }, new[] { usuario.Login, usuario.Senha });
            }
        }

        [Fact]
        public void ACargaHorariaDoFuncionarioNaoSeSobrepoe()
        {
            var s = Web.Servico();
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");

            // One request saves one slot per weekday in the array, here two slots of 08:00–12:00.
            Assert.True(s.InsertUpdateUsuarioCargaHoraria(new UsuarioCargaHorariaDTO { Idusuario = usuario.Id, IdDiaSemana = new[] { 5901, 5903 }, HoraInicio = "08:00", HoraTermino = "12:00" }).Sucesso);
            // On the second weekday 11:00–13:00 overlaps 08:00–12:00, so the save is refused with
            // a plain-text message.
            var sobreposta = s.InsertUpdateUsuarioCargaHoraria(new UsuarioCargaHorariaDTO { Idusuario = usuario.Id, IdDiaSemana = new[] { 5903 }, HoraInicio = "11:00", HoraTermino = "13:00" });
            Assert.False(sobreposta.Sucesso);
            Assert.Equal("Já existe carga horária neste dia e horário.", sobreposta.Mensagem);

            var lista = s.SelectFuncionarioCargaHorariaPorUsuario(usuario.Id, 0, usuario.IdEmpresa.Value).Data;
            // The test expects the two weekday ids back as Segunda and Quarta, in that order,
            // which makes index 1 the second slot.
            Assert.Equal(new[] { "Segunda", "Quarta" }, lista.Select(c => c.NomeDiaSemana));
            var quarta = lista[1];
            // With its Id sent, the slot moves to 13:00–17:00, an edit that the overlap check lets
            // through.
            Assert.True(s.InsertUpdateUsuarioCargaHoraria(new UsuarioCargaHorariaDTO { Id = quarta.Id, Idusuario = usuario.Id, IdDiaSemana = new[] { 5903 }, HoraInicio = "13:00", HoraTermino = "17:00" }).Sucesso);
            var lida = s.SelectFuncionarioCargaHorariaPorId(quarta.Id, 0, 0).Data;
            Assert.Equal(new object[] { 5903, "13:00", "17:00" }, new object[] { Assert.Single(lida.IdDiaSemana), lida.HoraInicio, lida.HoraTermino });
            Assert.True(s.AtivarDesativarCargaHoraria(quarta.Id, 0, 0).Sucesso);
            // The toggled slot can still be read by id and shows Ativo false.
            Assert.False(s.SelectFuncionarioCargaHorariaPorId(quarta.Id, 0, 0).Data.Ativo);
        }

        [Fact]
        public void ODocumentoDoFuncionarioSaiDaListaAoSerDesativado()
        {
            var s = Web.Servico();
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");

            // The document is saved with its file data inside the staff link.
            Assert.True(s.InsertUpdateFuncionarioDocumento(new FuncionarioDocumentoDTO { IdFuncionario = usuario.Id, Documento = new DocumentoDTO { GUID = "f1", Arquivo = "ctps.pdf", IdTipoDocumento = 7901 } }).Sucesso);
            var documento = Assert.Single(s.SelectDocumentoFuncionario(usuario.Id, 0, 0).Data);
            // The type id is read back by name; the test expects CPF.
            Assert.Equal(new object[] { "ctps.pdf", "CPF" }, new object[] { documento.Documento.Arquivo, documento.Documento.TipoDocumento.Nome });

            // The toggle takes the document id from the link, not the link's own id, and the list
            // then comes back empty.
            Assert.True(s.AtivarDesativarFuncionarioDocumento(documento.IdDocumento, 0, 0).Sucesso);
            Assert.Empty(s.SelectDocumentoFuncionario(usuario.Id, 0, 0).Data);
        }
    }
}
