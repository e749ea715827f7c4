/*
 * Tests the SOAP count of a company's schedule task answers that still have no approval. Resposta
 * builds, for a company, a client, a schedule, a task and a finalized answer to that task. The
 * test makes three answers for the company and approves one. It makes one more for a second
 * company to show that the count stays within the requested company.
 */
using BririRex.Web.Relatorio;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Relatorios
{
    /// <summary>
    /// ServiceWebRelatorio.SelectRespostaFacilitiesCronogramaTarefaNotificacao over SOAP: the count
    /// of the company's schedule task answers that no approval has been given to yet, read through
    /// FacilitiesCronogramaRepositorio as the first value of the procedure's result.
    /// </summary>
    [Collection("Servidor")]
    public class CronogramaTarefaNotificacaoTests
    {
        public CronogramaTarefaNotificacaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ContaAsRespostasDaEmpresaAindaSemAprovacao()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            // Worked count: three answers for the company, minus the one approved below, gives the
            // expected 2.
            Resposta(empresa, usuario.Id);
            Resposta(empresa, usuario.Id);
            var aprovada = Resposta(empresa, usuario.Id);
            // One approval row with Aprovado status is enough to take its answer out of the count.
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefasAprovacao { IdRespostaFacilitiesCronogramaTarefas = aprovada.Id, IdUsuario = usuario.Id, IdStatus = (int)EnumTipoStatusAprovacao.Aprovado });
            var outra = Cadastro.Empresa();
            // This answer belongs to another company and user; counting it would give 3.
            Resposta(outra, Cadastro.Usuario(outra, "senha").Id);

            var retorno = Soap.Canal<IServiceWebRelatorio>("ServiceWebRelatorio.svc").SelectRespostaFacilitiesCronogramaTarefaNotificacao(empresa.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(2, retorno.Data);
        }

        /// <summary>
        /// Each answer gets its own client, schedule and task, so answers share only company and
        /// user; the GUID is new each time.
        /// </summary>
        private static RespostaFacilitiesCronogramaTarefas Resposta(Empresa empresa, int idUsuario)
        {
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = cliente.Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpeza" });
            // All answers share the Finalizado realization type, so the count differs only by
            // approval and company.
            return Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id,
                IdFacilitiesCronogramaTarefas = tarefa.Id,
                IdUsuario = idUsuario,
                IdCliente = cliente.Id,
                IdEmpresa = empresa.Id,
                GUID = System.Guid.NewGuid().ToString(),
                IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado
            });
        }
    }
}
