/*
 * Seeds a student with two performance evaluations a week apart, each holding values for some of
 * three indicators split between two indicator types. It then reads the student's indicators as
 * rows and as a polar chart through Grafico.Canal(). The expectations rely on the newest value per
 * indicator winning, and on type names being read from the Valor rows whose ids the types use.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// ServiceWebGrafico's student performance over SOAP: the student's latest value of each
    /// indicator with its type, as rows and as a polar chart (one label an indicator, one dataset a
    /// type), all types or one.
    /// </summary>
    [Collection("Servidor")]
    public class PerformanceAlunoTests
    {
        /// <summary>
        /// The constructor only receives the shared "Servidor" collection fixture and stores
        /// nothing.
        /// </summary>
        public PerformanceAlunoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsUltimosValoresDosIndicadoresDoAlunoPorTipo()
        {
            var v = new Visitas();
            var treinador = v.Usuario(EnumTipoCargo.Supervisor);
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), IdEmpresa = v.Empresa.Id, IdTipoAluno = (int)EnumTipoAluno.Mensalista });
            // The directorate, channel, regional and check-in exist only because each
            // AvaliacaoPerformance saved in Avaliar references them.
            var diretoria = Cadastro.Salvar(new Diretoria { Nome = "D", Descricao = "D", IdEmpresa = v.Empresa.Id });
            var canalVenda = Cadastro.Salvar(new Canal { Nome = "C", IdEmpresa = v.Empresa.Id });
            var regional = Cadastro.Salvar(new Regional { Nome = "R", Descricao = "R", IdCanal = canalVenda.Id, IdEmpresa = v.Empresa.Id });
            var check = Cadastro.Salvar(new CheckFuncionalidade { IdEmpresa = v.Empresa.Id, IdCliente = v.Cliente().Id, IdUsuario = treinador.Id, CheckIn = Grafico.Hoje });
            // The two indicator types reuse EnumTipoCargo numbers as ids. Their labels are later
            // looked up in the Valor set under those same ids.
            int tecnica = (int)EnumTipoCargo.Promotor, fisica = (int)EnumTipoCargo.Supervisor;
            IndicadorPerformance Indicador(int tipo) => Cadastro.Salvar(new IndicadorPerformance { Nome = Cadastro.Unico("Indicador "), IdEmpresa = v.Empresa.Id, IdTipoIndicadorPerformance = tipo });
            var passe = Indicador(tecnica);
            var chute = Indicador(tecnica);
            var corrida = Indicador(fisica);
            // Each call saves one evaluation on the given day, links the student to it, and stores
            // one value per indicator passed in.
            void Avaliar(System.DateTime dia, params (IndicadorPerformance i, decimal valor)[] valores)
            {
                var avaliacao = Cadastro.Salvar(new AvaliacaoPerformance { IdCheckFuncionalidade = check.Id, IdEmpresa = v.Empresa.Id, IdDiretoria = diretoria.Id, IdRegional = regional.Id, IdFilial = v.Filial.Id, IdUsuario = treinador.Id, DataEnvio = dia, DataRealizacao = dia });
                var doAluno = Cadastro.Salvar(new AvaliacaoPerformanceAluno { IdAvaliacaoPerformance = avaliacao.Id, IdAluno = aluno.Id });
                foreach (var (i, valor) in valores)
                    Cadastro.Salvar(new AvaliacaoPerformanceAlunoIndicador { IdAvaliacaoPerformanceAluno = doAluno.Id, IdIndicadorPerformance = i.Id, Valor = valor });
            }
            // Passe gets 5 a week ago and 7 today, so its latest value is 7. Corrida appears only
            // a week ago and keeps 9, and chute is 6.
            Avaliar(Grafico.Hoje.AddDays(-7), (passe, 5), (corrida, 9));
            Avaliar(Grafico.Hoje, (passe, 7), (chute, 6));
            string nomeTecnica, nomeFisica;
            using (var contexto = new SydeRo.Context())
            {
                var t = contexto.Set<Valor>().Find(tecnica);
                var f = contexto.Set<Valor>().Find(fisica);
                // The expected type label falls back to Nome when Descricao is null, which matches
                // the Descricao the rows return.
                nomeTecnica = t.Descricao ?? t.Nome;
                nomeFisica = f.Descricao ?? f.Nome;
            }
            var canal = Grafico.Canal();

            var indicadores = canal.SelectIndicadoresPerformanceAlunoApp(aluno.Id, null);
            Assert.True(indicadores.Sucesso, indicadores.Mensagem);
            Assert.Equal(new[] { passe.Nome + "=7", chute.Nome + "=6", corrida.Nome + "=9" }.OrderBy(n => n), indicadores.Data.Select(i => i.Indicador + "=" + i.Valor).OrderBy(n => n));
            Assert.All(indicadores.Data, i => Assert.Equal(aluno.Id, i.IdAluno));
            Assert.Equal(nomeFisica, indicadores.Data.Single(i => i.IdIndicador == corrida.Id).Descricao);
            // Filtering by the technical type leaves passe and chute, which makes 2 rows.
            Assert.Equal(2, canal.SelectIndicadoresPerformanceAlunoApp(aluno.Id, tecnica).Data.Count);

            var polar = canal.SelectGraficoPerformanceAlunoApp(aluno.Id, null);
            Assert.True(polar.Sucesso, polar.Mensagem);
            // There is one label per indicator. Each dataset holds one value per label, placed at
            // that label's index.
            Assert.Equal(3, polar.Data.labels.Length);
            var dataset = polar.Data.data.Single(d => d.label == nomeTecnica);
            Assert.Equal(7m, dataset.data[System.Array.IndexOf(polar.Data.labels, passe.Nome)]);
            // Corrida belongs to the physical type, so the technical dataset holds 0 at its
            // position.
            Assert.Equal(0m, dataset.data[System.Array.IndexOf(polar.Data.labels, corrida.Nome)]);
        }
    }
}
