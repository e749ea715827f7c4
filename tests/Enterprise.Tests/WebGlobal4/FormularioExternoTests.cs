/*
 * Covers the public forms that a QR code opens, over SOAP. Banheiro builds the shared setup: a
 * schedule with a task coded BANHEIRO-1 and a form with one question and one criterion. The first
 * test links the form to schedule type 1, adds a second question and criteria, then reads the form
 * for that task. The second posts an answer twice under one GUID, checks that a single stored copy
 * holds its question and item, then sends a bad date. The last stores an indicator image.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using System.Collections.Generic;
using System.Linq;
using QualeMex.EPIs;
using QualeMex.ServicosFacilities;
using WellaNix.Formularios;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The public forms of ServiceWebGlobal over SOAP: SelectFormularioExterno (the form the company sets for the
    /// schedule type, for the task whose QR code is read, with its questions and criteria), InsertFacilitiesCronograma
    /// (its answer with questions and items, saved once per GUID) and InsertImagemFuncionalidadeIndicador.
    /// </summary>
    [Collection("Servidor")]
    public class FormularioExternoTests
    {
        public FormularioExternoTests(ServidorFixture servidor)
        {
        }

        /// <summary>The company's schedule with its task of QR code BANHEIRO-1, and the form "Avalie o banheiro" with its
        /// question "Nota" and the company's criterion "Limpo".</summary>
        static (FacilitiesCronograma, FacilitiesCronogramaTarefas, Questionario, Criterio) Banheiro(WellaNix.Global.Empresa empresa)
        {
            // The client is saved inline only to give the schedule its IdCliente.
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Térreo", IdCliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", IdEmpresa = empresa.Id }).Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = "BANHEIRO-1", Descricao = "Banheiro" });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Avalie o banheiro", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            // A throwaway Passo supplies the question's IdPasso; the first test reuses it for its
            // second question.
            var nota = Cadastro.Salvar(new Questionario { Nome = "Nota", IdFormulario = formulario.Id, IdPasso = Cadastro.Salvar(new Passo { Nome = "P" }).Id, IdTipoQuestionario = 502, Ordem = 1 });
            return (cronograma, tarefa, nota, Cadastro.Salvar(new Criterio { Nome = "Limpo", IdEmpresa = empresa.Id }));
        }

        [Fact]
        public void OFormularioExternoDaTarefaTrazSuasPerguntasECriterios()
        {
            var empresa = Cadastro.Empresa();
            var (cronograma, tarefa, nota, limpo) = Banheiro(empresa);
            // This record ties the form to the company and schedule type 1; asking for type 2 on
            // the last line finds no form.
            Cadastro.Salvar(new GraficoCronogramaFormulario { Descricao = "Banheiros", IdFormulario = nota.IdFormulario, IdEmpresa = empresa.Id, TipoCronograma = 1 });
            // A second question with Ordem 2 and no criteria; it comes back with a null criteria
            // list, not an empty one.
            Cadastro.Salvar(new Questionario { Nome = "Comentário", IdFormulario = nota.IdFormulario, IdPasso = nota.IdPasso, IdTipoQuestionario = 501, Ordem = 2 });
            var sujo = Cadastro.Salvar(new Criterio { Nome = "Sujo", IdEmpresa = empresa.Id });
            // Limpo scores 10 and is the correct one, Sujo scores 0; both link to Nota and come
            // back in that order.
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = nota.Id, IdCriterio = limpo.Id, Pontuacao = 10, Correta = true, IdTipoCriterio = Web.Valor() });
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = nota.Id, IdCriterio = sujo.Id, Pontuacao = 0, IdTipoCriterio = Web.Valor() });

            // The task is found by company and QR code, and its schedule and task Ids come back
            // alongside the form.
            var externo = Web.Dados(Web.Servico.SelectFormularioExterno(empresa.Id, "BANHEIRO-1", 1));

            Assert.Equal(new object[] { "Avalie o banheiro", tarefa.Id, cronograma.Id }, new object[] { externo.Formulario, externo.IdFacilitiesCronogramaTarefa, externo.IdFacilitiesCronograma });
            Assert.Equal(new[] { "Nota", "Comentário" }, System.Linq.Enumerable.Select(externo.ListaQuestionario, q => q.Nome));
            Assert.Equal(new[] { "Limpo", "Sujo" }, System.Linq.Enumerable.Select(externo.ListaQuestionario[0].ListaQuestionarioCriterio, c => c.Criterio));
            Assert.Null(externo.ListaQuestionario[1].ListaQuestionarioCriterio);
            Assert.Null(Web.Dados(Web.Servico.SelectFormularioExterno(empresa.Id, "BANHEIRO-1", 2)).Formulario);
        }

        [Fact]
        public void ARespostaDoFormularioExternoEGravadaUmaVezPorGUIDComPerguntasEItens()
        {
            var empresa = Cadastro.Empresa();
            var (cronograma, tarefa, nota, limpo) = Banheiro(empresa);
            var guid = Cadastro.Unico("resposta");
            // Each level gets its own GUID built from the answer's, with the suffixes q and i.
            var pergunta = new RespostaFacilitiesCronogramaTarefasQuestionarioDTO { IdQuestionario = nota.Id, IdCriterio = limpo.Id, Nota = 10, Correta = true, GUID = guid + "q",
                ListaRespostaFacilitiesCronogramaTarefasQuestionarioItem = new List<RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO> { new RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO { Resposta = "Pia", GUID = guid + "i" } } };
            // DataInicio travels as text; "03/04/2024 08:00:00" is stored as 3 April 2024 at
            // 08:00, so the day comes first.
            var resposta = new RespostaFacilitiesCronogramaTarefasDTO { IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = tarefa.Id, IdEmpresa = empresa.Id, QRCode = "BANHEIRO-1", GUID = guid,
                DataInicio = "03/04/2024 08:00:00", IdTipoRealizacao = (int)global::ZenraVel.Enums.EnumTipoRealizacaoCronogramaTarefa.Finalizado,
                ListaRespostaFacilitiesCronogramaTarefasQuestionario = new List<RespostaFacilitiesCronogramaTarefasQuestionarioDTO> { pergunta } };

            Assert.Equal("Enviado com Sucesso!", Web.Servico.InsertFacilitiesCronograma(resposta).Mensagem);
            // Sending the same answer again still reports success, yet the query below finds a
            // single answer row for the GUID, so the repeat adds no second one.
            Assert.True(Web.Servico.InsertFacilitiesCronograma(resposta).Sucesso);
            using (var contexto = new SydeRo.Context())
            {
                var gravada = contexto.RespostaFacilitiesCronogramaTarefass.Single(r => r.GUID == guid);
                Assert.Equal(new System.DateTime(2024, 4, 3, 8, 0, 0), gravada.DataInicio);
                var questao = contexto.RespostaFacilitiesCronogramaTarefasQuestionarios.Single(q => q.IdRespostaFacilitiesCronogramaTarefas == gravada.Id);
                // The stored Nota equals the decimal 10m, and the chosen criterion is Limpo.
                Assert.Equal(new object[] { limpo.Id, 10m }, new object[] { questao.IdCriterio, questao.Nota });
                Assert.Equal("Pia", contexto.RespostaFacilitiesCronogramaTarefasQuestionarioItem.Single(i => i.IdRespostaFacilitiesCronogramaTarefasQuestionario == questao.Id).Resposta);
            }

            // A fresh GUID keeps this from being a repeat of the saved answer, and "2024-13-45"
            // has month 13 and day 45; the service reports failure instead of throwing.
            resposta.GUID = guid + "x";
            resposta.DataInicio = "2024-13-45";
            Assert.False(Web.Servico.InsertFacilitiesCronograma(resposta).Sucesso);
        }

        [Fact]
        public void AImagemDoIndicadorEGravada()
        {
            var guid = Cadastro.Unico("g");

            // The image record carries a unique TabelaPrimeiroNivelGUID so the read below finds
            // exactly this one.
            Assert.True(Web.Servico.InsertImagemFuncionalidadeIndicador(new ImagemFuncionalidadeIndicadorDTO { TabelaPrimeiroNivelGUID = guid, ObjetoGUID = "o", Imagem = "foto.jpg", IdArea = 1, IdFuncionalidade = 2 }).Sucesso);

            // The entity is read through Set<T> and filtered by that GUID.
            using (var contexto = new SydeRo.Context())
                Assert.Equal("foto.jpg", System.Linq.Enumerable.Single(contexto.Set<WellaNix.EPIs.ImagemFuncionalidadeIndicador>(), i => i.TabelaPrimeiroNivelGUID == guid).Imagem);
        }
    }
}
