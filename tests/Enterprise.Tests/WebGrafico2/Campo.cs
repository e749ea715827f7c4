using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Usuarios;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The field work of a company of its own (WebGrafico1's Visitas: users, stores, visits), with a
    /// regional in a canal, a store of a rede's bandeira, and the surveys' answers and items.
    /// </summary>
    public class Campo
    {
        public Visitas V { get; } = new Visitas();
        public int E { get { return V.Empresa.Id; } }
        public Canal Canal { get; }
        public Regional Regional { get; }
        public Rede Rede { get; }
        public Bandeira Bandeira { get; }
        public Usuario Promotor { get; }

        public Campo()
        {
            Canal = Cadastro.Salvar(new Canal { Nome = Cadastro.Unico("Canal "), IdEmpresa = E });
            Regional = NovaRegional();
            Rede = Cadastro.Salvar(new Rede { Nome = Cadastro.Unico("Rede "), IdEmpresa = E });
            Bandeira = Cadastro.Salvar(new Bandeira { Nome = Cadastro.Unico("Bandeira "), IdRede = Rede.Id, IdEmpresa = E });
            Promotor = V.Usuario(EnumTipoCargo.Promotor);
        }

        public Regional NovaRegional()
        {
            return Cadastro.Salvar(new Regional { Nome = Cadastro.Unico("Regional "), Descricao = "Regional", IdCanal = Canal.Id, IdEmpresa = E });
        }

        /// <summary>A survey visit of the promotor to the store, in the given regional (the company's one when none is named).</summary>
        public AvaliacaoCliente Visitar(Cliente cliente, DateTime quando, Regional regional = null)
        {
            var visita = V.Visitar(Promotor, cliente, quando, 20, avaliado: Promotor);
            Alterar<Avaliacao>(visita.IdAvaliacao, a => a.IdRegional = (regional ?? Regional).Id);
            return visita;
        }

        public static void Alterar<T>(int id, Action<T> mudar) where T : WellaNix.Base.BaseEntidade
        {
            using (var contexto = new SydeRo.Context())
            {
                mudar(contexto.Set<T>().Find(id));
                contexto.SaveChanges();
            }
        }

        /// <summary>The answer, right or wrong, to a question of a new form of that type in the visit.</summary>
        public AvaliacaoClienteQuestionario Responder(AvaliacaoCliente visita, EnumTipoFormulario tipo, bool correta = false)
        {
            var resposta = V.Responder(visita, V.Questionario(tipo));
            if (correta)
                Alterar<AvaliacaoClienteQuestionario>(resposta.Id, r => r.Correta = true);
            return resposta;
        }

        public AvaliacaoClienteQuestionarioItem Item(AvaliacaoClienteQuestionario resposta, AvaliacaoClienteQuestionarioItem item)
        {
            item.IdAvaliacaoClienteQuestionario = resposta.Id;
            item.IdUsuario = Promotor.Id;
            return Cadastro.Salvar(item);
        }

        public static T Buscar<T>(int id) where T : WellaNix.Base.BaseEntidade
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<T>().Find(id);
        }

        /// <summary>The datasets of a Chart.js chart, as label=values.</summary>
        public static string[] Datasets(global::ZenraVel.Retornos.Retorno<QualeMex.Graficos.GraficosChartsJSColunaDTO> r)
        {
            Xunit.Assert.True(r.Sucesso, r.Mensagem);
            return r.Data.data.Select(d => d.label + "=" + string.Join(",", d.data.Select(x => x.ToString("0.##")))).ToArray();
        }

        /// <summary>The rows of a chart as Labels=Datas, then Previsto/Realizado and Porcentagem where the chart fills them.</summary>
        public static string[] Linhas(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Graficos.GraficosChatsJsDTO>> r)
        {
            Xunit.Assert.True(r.Sucesso, r.Mensagem);
            return r.Data.Select(g => g.Labels + "=" + g.Datas.ToString("0.##") + (g.Previsto == null ? "" : " " + g.Previsto + "/" + g.Realizado)
                + (g.Porcentagem == 0 ? "" : " " + g.Porcentagem.ToString("0.##") + "%")).ToArray();
        }

        public static string Nome<T>(int id) where T : WellaNix.Base.BaseEntidade
        {
            return (string)typeof(T).GetProperty("Nome").GetValue(Buscar<T>(id));
        }
    }
}
