/*
 * Covers the time-sheet edits of the SOAP service. A journey is created from the web, and its id
 * comes back in Data. A point is added to that journey, then edited by its own Id.
 * SelectRelatorioEspelhoEdicao finds the point by journey, local type and entry type, and returns
 * null for another local type. The edit keeps the original hour and stores the new one beside it.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The time-sheet edits of ServiceWebGlobal over SOAP: InsertDeslocamentoPlataforma (a journey written from the web,
    /// approved), InsertUpdateLocalIntermediario (its points: insert, then the hour edited) and
    /// SelectRelatorioEspelhoEdicao (the point of a journey by kind and entry type).
    /// </summary>
    [Collection("Servidor")]
    public class DeslocamentoTests
    {
        /// <summary>
        /// The "Servidor" collection fixture is injected by xUnit, so the SOAP server is running.
        /// Nothing is kept from it.
        /// </summary>
        public DeslocamentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OPontoIncluidoPelaWebEEditadoVoltaNoEspelho()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var aprovacao = Cadastro.Salvar(new TipoDeslocamentoAprovacao { Nome = "Ajuste", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            // DataReferencia is a yyyyMMdd string, and the approval type and note record why the
            // journey was entered by hand.
            var deslocamento = servico.InsertDeslocamentoPlataforma(new DeslocamentoDTO { IdUsuario = usuario.Id, DataReferencia = "20210607", GUID = "g", IdTipoDeslocamentoAprovacao = aprovacao.Id, ObservacaoAprovacao = "Esqueceu" });

            Assert.Equal("Apontamento incluído com sucesso!", deslocamento.Mensagem);
            // Data holds the new journey's id as an object.
            var idDeslocamento = System.Convert.ToInt32(deslocamento.Data);
            // Data and Hora are strings in day/month/year and hour:minute form.
            var ponto = new LocalIntermediarioDTO { IdDeslocamento = idDeslocamento, Data = "07/06/2021", Hora = "08:00", IdTipoApontamento = 3400, IdTipoLocalIntermediario = 3500, Observacao = "Entrada" };
            Assert.Equal("incluído com sucesso!", servico.InsertUpdateLocalIntermediario(ponto).Mensagem);
            // The arguments are journey, local type and entry type, in the reverse order of the
            // DTO fields. The point comes back with "Turno", "Inicio" and the source "Plataforma
            // Web".
            var lido = Web.Dados(servico.SelectRelatorioEspelhoEdicao(idDeslocamento, 3500, 3400));
            Assert.Equal(new object[] { "08:00", "Turno", "Inicio", usuario.Nome, "Plataforma Web" }, new object[] { lido.Hora, lido.TipoApontamento, lido.TipoLocalIntermediario, lido.NomeUsuario, lido.StatusRede });
            // Changing only the local type finds no point, so the select filters on it.
            Assert.Null(Web.Dados(servico.SelectRelatorioEspelhoEdicao(idDeslocamento, 3501, 3400)));

            // The edit sends only Id, Hora and Observacao, and the reply message differs from the
            // insert's.
            Assert.Equal("alterado com sucesso!", servico.InsertUpdateLocalIntermediario(new LocalIntermediarioDTO { Id = lido.Id, Hora = "08:15", Observacao = "Atraso" }).Mensagem);
            lido = Web.Dados(servico.SelectRelatorioEspelhoEdicao(idDeslocamento, 3500, 3400));
            // Hora keeps the first value, and HoraEditada holds the new one.
            Assert.Equal(new object[] { "08:00", "08:15", "Atraso" }, new object[] { lido.Hora, lido.HoraEditada, lido.Observacao });
            // The journey's approval status is read straight from the entity after the edit.
            Assert.Equal(6402, Web.Ler<Deslocamento>(idDeslocamento).IdTipoStatusAprovacao);
        }
    }
}
