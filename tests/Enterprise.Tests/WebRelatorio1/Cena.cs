/*
 * Builds one report scene per instance and saves each record with Cadastro. The constructor
 * creates the company first, because every later record takes its Id. Avaliacao saves an
 * evaluation tied to the scene's directorate, regional, filial, supervisor, executor and cargo,
 * and keeps its single client visit in Visita. Resposta then answers in that visit and records its
 * question in Questionario, so it must run after Avaliacao, or Visita is still null. Servico
 * reaches the report service, and Coluna and Numeros read the first table of the DataSet it
 * returns.
 */
using System;
using System.Data;
using System.Linq;
using BririRex.Web.Relatorio;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using WellaNix.Avaliacoes;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Produtos;
using WellaNix.Usuarios;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// A company of its own with its hierarchy (directorate, regional, branch), an executor with a
    /// role, a supervisor and a client, and the evaluations, client visits and answers the report
    /// tests write through the program's Context.
    /// </summary>
    public class Cena
    {
        public Empresa Empresa;
        /// <summary>
        /// Executor fills the executor, promoter and cargo slots of each evaluation and owns every
        /// item; Supervisor is used only as IdSupervisor.
        /// </summary>
        public Usuario Executor, Supervisor;
        public Cargo Cargo;
        public Diretoria Diretoria;
        public Regional Regional;
        public Filial Filial;
        public Cliente Cliente;

        /// <summary>
        /// Each read of this property calls Soap.Canal again rather than reusing one channel.
        /// </summary>
        public static IServiceWebRelatorio Servico => Soap.Canal<IServiceWebRelatorio>("ServiceWebRelatorio.svc");

        /// <summary>One column of the report's first table, as text.</summary>
        public static string[] Coluna(DataSet ds, string coluna)
        {
            // A DBNull cell becomes an empty string, and a column name not in the table throws.
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[coluna])).ToArray();
        }

        public static decimal[] Numeros(DataSet ds, string coluna)
        {
            // Unlike Coluna, a DBNull cell throws InvalidCastException here, so use this only on
            // columns the report always fills.
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[coluna])).ToArray();
        }

        public Cena()
        {
            Empresa = Cadastro.Empresa();
            Executor = Cadastro.Usuario(Empresa, "senha");
            Supervisor = Cadastro.Usuario(Empresa, "senha");
            Cargo = Cadastro.Salvar(new Cargo { Nome = Cadastro.Unico("Promotor "), IdTipoCargo = 301, IdEmpresa = Empresa.Id });
            Diretoria = Cadastro.Salvar(new Diretoria { Nome = Cadastro.Unico("Diretoria "), Descricao = "D", IdEmpresa = Empresa.Id });
            var canal = Cadastro.Salvar(new Canal { Nome = Cadastro.Unico("Canal "), IdEmpresa = Empresa.Id });
            Regional = Cadastro.Salvar(new Regional { Nome = Cadastro.Unico("Regional "), Descricao = "R", IdCanal = canal.Id, IdEmpresa = Empresa.Id });
            Filial = Cadastro.Salvar(new Filial { Nome = Cadastro.Unico("Filial "), Codigo = "F1", Descricao = "F", IdEmpresa = Empresa.Id });
            // This must run last, since NovoCliente reads Empresa.Id.
            Cliente = NovoCliente();
        }

        public Cliente NovoCliente()
        {
            // Every client of the scene shares this Codigo and CNPJ, so only the unique name tells
            // them apart.
            return Cadastro.Cliente(new Cliente { Nome = Cadastro.Unico("Loja "), Codigo = "C1", CNPJ = "11222333000144", IdEmpresa = Empresa.Id }, "Rua A", "10", "Centro", "São Paulo", "SP", "01000000");
        }

        /// <summary>An evaluation of the functionality (901 coaching, 902 survey, 903 Diz Aí) with one visit to the client.</summary>
        public Avaliacao Avaliacao(int idTipoAvaliacao, DateTime data, Cliente cliente = null, int? idAvaliado = null)
        {
            var avaliacao = Cadastro.Salvar(new Avaliacao
            {
                IdDiretoria = Diretoria.Id, IdRegional = Regional.Id, IdFilial = Filial.Id, IdSupervisor = Supervisor.Id, IdPromotor = Executor.Id,
                IdExecutor = Executor.Id, IdCargoExecutor = Cargo.Id, IdAvaliado = idAvaliado, IdEmpresa = Empresa.Id, IdTipoAvaliacao = idTipoAvaliacao,
                Nota = 8.5m, GUID = Guid.NewGuid().ToString(), DataEnvio = data, DataRealizacao = data
            });
            // Each call replaces Visita, so later answers go to the newest visit. A null cliente
            // falls back to the scene's Cliente. The checkout is always 30 minutes after data.
            Visita = Cadastro.Salvar(new AvaliacaoCliente { IdAvaliacao = avaliacao.Id, IdCliente = (cliente ?? Cliente).Id, Nota = 9, CheckIn = data, CheckOut = data.AddMinutes(30) });
            return avaliacao;
        }

        /// <summary>A product of a new brand (its name given) and category of the company.</summary>
        public Produto Produto(string nome, string marca = "Marca")
        {
            // The brand name is not made unique, so two calls with the default both save a brand
            // named "Marca", each with its own Id.
            var m = Cadastro.Salvar(new Marca { Nome = marca, Descricao = "M", IdEmpresa = Empresa.Id });
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "C", IdEmpresa = Empresa.Id });
            var sub = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "S", IdCategoria = categoria.Id });
            // The code is the first three characters of the name, so "Arroz" gives "Arr", and a
            // name shorter than three characters throws ArgumentOutOfRangeException.
            return Cadastro.Salvar(new Produto { Nome = nome, Codigo = nome.Substring(0, 3), IdMarca = m.Id, IdSubCategoria = sub.Id, IdTipoProduto = 700, IdEmpresa = Empresa.Id });
        }

        /// <summary>An item (product or not) of the answer, with the values the test sets.</summary>
        public AvaliacaoClienteQuestionarioItem Item(AvaliacaoClienteQuestionario resposta, AvaliacaoClienteQuestionarioItem item)
        {
            // The caller's item object is changed in place before it is saved.
            item.IdAvaliacaoClienteQuestionario = resposta.Id;
            item.IdUsuario = Executor.Id;
            return Cadastro.Salvar(item);
        }

        public AvaliacaoCliente Visita;
        public Questionario Questionario;

        /// <summary>An answer given in the last visit to a question of a new form of the given type.</summary>
        public AvaliacaoClienteQuestionario Resposta(Avaliacao avaliacao, int idTipoFormulario, string resposta, TipoIndicador indicador = null, decimal nota = 0)
        {
            // Every call makes a new form, step and question, so no two answers share a question.
            var formulario = Cadastro.Salvar(new Formulario { Nome = Cadastro.Unico("Formulário "), IdEmpresa = Empresa.Id, IdTipoFormulario = idTipoFormulario });
            // The step name starts with the answer text, which lets a report row be matched back
            // to its answer.
            var passo = Cadastro.Salvar(new Passo { Nome = resposta + " " + Cadastro.Unico("passo ") });
            Questionario = Cadastro.Salvar(new Questionario { Nome = Cadastro.Unico("Pergunta "), IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 501, IdTipoIndicador = indicador?.Id });
            // IdAvaliacao comes from the argument but IdAvaliacaoCliente from Visita, so the two
            // agree only when avaliacao is the last one Avaliacao returned; the fill date copies
            // its DataRealizacao.
            return Cadastro.Salvar(new AvaliacaoClienteQuestionario
            {
                IdAvaliacaoCliente = Visita.Id, IdAvaliacao = avaliacao.Id, IdQuestionario = Questionario.Id, Resposta = resposta,
                GUID = Guid.NewGuid().ToString(), IdTipoIndicador = indicador?.Id, Nota = nota, DataPreenchimento = avaliacao.DataRealizacao
            });
        }
    }
}
