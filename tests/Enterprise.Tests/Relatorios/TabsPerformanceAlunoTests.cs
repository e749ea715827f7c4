/*
 * Tests the SOAP list of performance tabs for a student's company. The tabs are saved out of
 * order, one is deactivated and one belongs to another company. The expected result, only the
 * physical tab and then the technical one, checks the company filter, the active filter and the
 * ordering at once.
 */
using System.Linq;
using BririRex.Web.Grafico;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Relatorios
{
    /// <summary>
    /// ServiceWebGrafico.SelectTabsPerformanceAluno over SOAP: the performance tabs of the student's
    /// company, read through AvaliacaoPerformanceRepositorio, active ones only, in their order.
    /// </summary>
    [Collection("Servidor")]
    public class TabsPerformanceAlunoTests
    {
        public TabsPerformanceAlunoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void DevolveAsAbasAtivasDaEmpresaDoAlunoPelaOrdem()
        {
            var empresa = Cadastro.Empresa();
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), IdEmpresa = empresa.Id, IdTipoAluno = (int)EnumTipoAluno.Mensalista });
            // Saved with Ordem 2 before the Ordem 1 tab, so insertion order and Ordem disagree.
            var tecnica = Cadastro.Salvar(new TipoTabPerformance { Nome = Cadastro.Unico("Técnica "), Descricao = "Fundamentos", Ordem = 2, IdEmpresa = empresa.Id });
            var fisica = Cadastro.Salvar(new TipoTabPerformance { Nome = Cadastro.Unico("Física "), Descricao = "Condicionamento", Ordem = 1, IdEmpresa = empresa.Id });
            // Ordem 0 would put this tab first; it is switched off by a direct update, so its
            // absence shows that inactive tabs are dropped.
            var inativa = Cadastro.Salvar(new TipoTabPerformance { Nome = Cadastro.Unico("Inativa "), Ordem = 0, IdEmpresa = empresa.Id });
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<TipoTabPerformance>().Find(inativa.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // Also Ordem 0, but of a new company, so only the company filter keeps it out.
            Cadastro.Salvar(new TipoTabPerformance { Nome = Cadastro.Unico("Outra "), Ordem = 0, IdEmpresa = Cadastro.Empresa().Id });

            // Only the student's id is sent, so the company comes from the student.
            var retorno = Soap.Canal<IServiceWebGrafico>("ServiceWebGrafico.svc").SelectTabsPerformanceAluno(aluno.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(new[] { fisica.Id, tecnica.Id }, retorno.Data.Select(t => t.Id).ToArray());
            Assert.Equal(new[] { fisica.Nome, tecnica.Nome }, retorno.Data.Select(t => t.Nome).ToArray());
            Assert.Equal(new[] { "Condicionamento", "Fundamentos" }, retorno.Data.Select(t => t.Descricao).ToArray());
            Assert.Equal(new[] { 1, 2 }, retorno.Data.Select(t => t.Ordem).ToArray());
            // Every returned tab must carry the student's company id.
            Assert.All(retorno.Data, t => Assert.Equal(empresa.Id, t.IdEmpresa));
        }
    }
}
