/*
 * Loads data from two external services into staging tables and, for the Cyvilia data, moves the
 * staged rows onward. Each load method empties its tables with TRUNCATE, waits on a repository
 * task for a JSON string, and picks one property out of it with JObject. It then turns that
 * property into a list and hands every item, and every nested child, to a per-table business
 * object. Parent ids are copied onto children before they are written, so the flat tables can be
 * joined again. Every method catches its own exceptions and reports them through the returned
 * Retorno with Sucesso set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MibeTec.Base;
using MibeTec.Cargas.Cyvilia;
using SydeRo;
using QualeMex.Base;
using QualeMex.Integracao.Brasabex;
using QualeMex.Sports;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using BelreVik.Sports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MibeTec.Dalvifen;
using MibeTec.Sports;
using QualeMex.Dalvifen;
using System.Data.Entity;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Every Dalvifen load follows the same order: clear staging, fetch with a blocking .Result on
        /// the repository task, parse, then write row by row. Any exception is caught and reported
        /// in Retorno, so callers must check Sucesso instead of expecting a throw.
        /// </summary>
        public Retorno CargaDalvifenUsuario(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Each TRUNCATE runs in its own short-lived context that is disposed before
                    // the fetch. If the fetch or parse fails later, the tables stay empty rather
                    // than keeping the previous load.
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenUsuarioEscola]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenUsuario]");
                }
                // A failure inside the task comes out of .Result as an AggregateException, so the
                // text put into Mensagem below is that wrapper's message.
                var json = _integracaoRepositorio.CargaDalvifenUsuario(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado).Result;
                var jsonObject = JObject.Parse(json);
                // If the response has no "usuarios" key, the indexer yields null and ToString
                // throws. The catch below turns that into a failed Retorno.
                List<DalvifenUsuarioDTO> ListaDalvifenUusario = JsonConvert.DeserializeObject<List<DalvifenUsuarioDTO>>(jsonObject["usuarios"].ToString());
                
                foreach (var ListaDalvifenUsuario in ListaDalvifenUusario)
                {
                    var DalvifenUsuarioEscolaBusiness = new DalvifenUsuarioBusiness().CargaDalvifenUsuario(ListaDalvifenUsuario);
                    // The school links are written as separate rows, so each one gets its parent's
                    // idusuario first. For example, user 12 with two schools gives two
                    // DalvifenUsuarioEscola rows, both with idusuario 12. A user whose escolas
                    // list is null makes the foreach throw and ends the whole load.
                    foreach (DalvifenUsuarioEscolaDTO DalvifenUsuarioEscola in ListaDalvifenUsuario.escolas)
                    {
                        DalvifenUsuarioEscola.idusuario = ListaDalvifenUsuario.idusuario;
                        var DalvifenUsuarioEscolaBusiness2 = new DalvifenUsuarioEscolaBusiness().CargaDalvifenUsuarioEscola(DalvifenUsuarioEscola);
                    }
                }
            }catch(Exception e)
            {
                // Rows inserted before the failure stay in the staging tables, because the
                // truncation was already committed and each insert is a separate call.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenUsuario - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Follows the same steps as the user load, but reads the "empresas" array. Each company's
        /// localidades are written as child rows.
        /// </summary>
        public Retorno CargaDalvifenEmpresa(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenEmpresaLocalidade]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenEmpresa]");
                }
                var json = _integracaoRepositorio.CargaDalvifenEmpresa(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado).Result;
                var jsonObject = JObject.Parse(json);
                List<DalvifenEmpresaDTO> ListaDalvifenEmpresa = JsonConvert.DeserializeObject<List<DalvifenEmpresaDTO>>(jsonObject["empresas"].ToString());

                foreach (var DalvifenEmpresa in ListaDalvifenEmpresa)
                {
                    var DalvifenEmpresaLocalidadeBusiness = new DalvifenEmpresaBusiness().CargaDalvifenEmpresa(DalvifenEmpresa);
                    foreach (DalvifenEmpresaLocalidadeDTO DalvifenEmpresaLocalidade in DalvifenEmpresa.localidades)
                    {
                        // Copies the company's idescola onto each localidade so the child row can
                        // be matched to its company after both tables are flattened.
                        DalvifenEmpresaLocalidade.idescola = DalvifenEmpresa.idescola;
                        var DalvifenEmpresaLocalidadeBusiness2 = new DalvifenEmpresaLocalidadeBusiness().CargaDalvifenEmpresaLocalidade(DalvifenEmpresaLocalidade);
                    }
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Loads a four-level tree: school, localidade, turma, then the users in each turma. It
        /// truncates the four matching tables first, starting with the deepest level.
        /// </summary>
        public Retorno CargaDalvifenEscola(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenEscolaLocalidadeTurmaUsuario]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenEscolaLocalidadeTurma]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenEscolaLocalidade]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenEscola]");
                }
                var json = _integracaoRepositorio.CargaDalvifenEscola(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado).Result;
                var jsonObject = JObject.Parse(json);
                // Reads the "empresas" key, the same key as the company load; the response itself
                // comes from a different repository call.
                List<DalvifenEscolaDTO> ListaDalvifenEscola = JsonConvert.DeserializeObject<List<DalvifenEscolaDTO>>(jsonObject["empresas"].ToString());

                foreach (var DalvifenEscola in ListaDalvifenEscola)
                {
                    var DalvifenEscolaBusiness = new DalvifenEscolaBusiness().CargaDalvifenEscola(DalvifenEscola);
                    foreach (DalvifenEscolaLocalidadeDTO DalvifenEscolaLocalidade in DalvifenEscola.localidades)
                    {
                        // Each level receives ids from the level above before it is written, so
                        // the keys flow down the tree.
                        DalvifenEscolaLocalidade.idescola = DalvifenEscola.idescola;
                        var DalvifenEscolaLocalidadeBusiness = new DalvifenEscolaLocalidadeBusiness().CargaDalvifenEscolaLocalidade(DalvifenEscolaLocalidade);
                        foreach (DalvifenEscolaLocalidadeTurmaDTO DalvifenEscolaLocalidadeTurma in DalvifenEscolaLocalidade.turmas)
                        {
                            // The turma takes idescola from the localidade, which got it from the
                            // school just above, plus its own idlocalidade. For example, school 5
                            // and localidade 9 give a turma with idescola 5 and idlocalidade 9.
                            DalvifenEscolaLocalidadeTurma.idescola = DalvifenEscolaLocalidade.idescola;
                            DalvifenEscolaLocalidadeTurma.idlocalidade = DalvifenEscolaLocalidade.idlocalidade;
                            var DalvifenEscolaLocalidadeTurmaBusiness = new DalvifenEscolaLocalidadeTurmaBusiness().CargaDalvifenEscolaLocalidadeTurma(DalvifenEscolaLocalidadeTurma);
                            foreach (DalvifenEscolaLocalidadeTurmaUsuarioDTO DalvifenEscolaLocalidadeTurmaUsuario in DalvifenEscolaLocalidadeTurma.usuarios)
                            {
                                // The user row gets idescola and idturma, but not idlocalidade.
                                // Any link back to the localidade has to go through the turma.
                                DalvifenEscolaLocalidadeTurmaUsuario.idescola = DalvifenEscolaLocalidadeTurma.idescola;
                                DalvifenEscolaLocalidadeTurmaUsuario.idturma = DalvifenEscolaLocalidadeTurma.idturma;
                                var DalvifenEscolaLocalidadeTurmaUsuarioBusiness = new DalvifenEscolaLocalidadeTurmaUsuarioBusiness().CargaDalvifenEscolaLocalidadeTurmaUsuario(DalvifenEscolaLocalidadeTurmaUsuario);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Same pattern for students: reads the "alunos" array, writes each student, then writes
        /// one DalvifenAlunoTurma row per turma entry.
        /// </summary>
        public Retorno CargaDalvifenAluno(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenAlunoTurma]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenAluno]");
                }
                var json = _integracaoRepositorio.CargaDalvifenAluno(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado).Result;
                var jsonObject = JObject.Parse(json);
                List<DalvifenAlunoDTO> ListaDalvifenAluno = JsonConvert.DeserializeObject<List<DalvifenAlunoDTO>>(jsonObject["alunos"].ToString());

                foreach (var DalvifenAluno in ListaDalvifenAluno)
                {
                    var DalvifenAlunoBusiness = new DalvifenAlunoBusiness().CargaDalvifenAluno(DalvifenAluno);
                    foreach (DalvifenAlunoTurmaDTO DalvifenAlunoTurma in DalvifenAluno.turmas)
                    {
                        // Stamps the student's idaluno on each turma entry so the link row
                        // identifies its student.
                        DalvifenAlunoTurma.idaluno = DalvifenAluno.idaluno;
                        var DalvifenAlunoTurmaBusiness = new DalvifenAlunoTurmaBusiness().CargaDalvifenAlunoTurma(DalvifenAlunoTurma);
                    }
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// The calendar response is nested two levels deep, under calendario.aulas. Only the inner
        /// entries are written; the outer day objects only supply their date.
        /// </summary>
        public Retorno CargaDalvifenCalendario(string URLBaseIntegracaoDalvifen, string Dalvifen_api_key, string Dalvifen_hashmasterfranqueado)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [DalvifenCalendario]");
                }
                var json = _integracaoRepositorio.CargaDalvifenCalendario(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado).Result;
                var jsonObject = JObject.Parse(json);
                // Both the "calendario" and "aulas" keys must exist. If either is missing, the
                // chained indexer or ToString throws and the load is reported as failed.
                List<DalvifenDiaDTO> ListaDalvifenCalendario = JsonConvert.DeserializeObject<List<DalvifenDiaDTO>>(jsonObject["calendario"]["aulas"].ToString());

                foreach (var DalvifenDia in ListaDalvifenCalendario)
                {
                    foreach (DalvifenCalendarioDTO DalvifenCalendario in DalvifenDia.dias)
                    {
                        // Copies the outer day's dia value onto each inner entry so every stored
                        // row carries its own date.
                        DalvifenCalendario.dia = DalvifenDia.dia;
                        var DalvifenCalendarioBusiness = new DalvifenCalendarioBusiness().CargaDalvifenCalendario(DalvifenCalendario);
                    }
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Clears no table and fetches no JSON. It calls NovoTeste for each entry that the
        /// repository query returns, so running it twice repeats the call for whatever the query
        /// still returns.
        /// </summary>
        public Retorno CargaNovosTestesTacticUp()
        {
            var retorno = new Retorno();
            try
            {
                // Passes the fixed value 28 to the repository query.
                List<TesteTacticUpDTO> ListaTestesTacticUp = _alunoRepositorio.SelectNovosAlunosPorEmpresa(28);
                foreach (var TesteTacticUp in ListaTestesTacticUp)
                {
                    // A new TesteTacticUpBusiness is created for each entry; the first exception
                    // stops the loop and leaves earlier entries processed.
                    new TesteTacticUpBusiness().NovoTeste(TesteTacticUp);
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Takes no input and loads nothing itself; it only runs the stored procedure on whatever
        /// the staging tables hold at that moment.
        /// </summary>
        public Retorno CargaDalvifen()
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Runs the CargaDalvifen stored procedure, which this class calls after the
                    // staging tables are loaded.
                    context.Database.ExecuteSqlCommand("Exec [CargaDalvifen]");
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEmpresa - Message: " + e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Marks as active the order whose NumeroPedido equals the given PedGuid.
        /// </summary>
        public Retorno TesteBD(InsertPedidoBrasabexDTO pedido)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // If no order matches, FirstOrDefault yields null and the next assignment
                    // throws. The catch then returns the generic error message, without detail.
                    var p = context.Pedidos.FirstOrDefault(f => f.NumeroPedido == pedido.PedGuid);
                    p.Ativo = true;
                    context.SaveChanges();
                }
                retorno.Mensagem = "Teste realizado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar teste!";
            }
            return retorno;
        }

        /// <summary>
        /// Fetches products from two URLs with the same key. Rows from the first URL are flagged
        /// Varejo and rows from the second are flagged Industria.
        /// </summary>
        public Retorno CargaCyviliaProduto(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            var retorno = new Retorno();
            try
            {
                var json = _integracaoRepositorio.CargaCyviliaProduto(URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result;
                var jsonObject = JObject.Parse(json);
                // Deserializing to List<dynamic> with Newtonsoft gives JObject items. This lets
                // the flags below be set as new properties before each item is inserted.
                List<dynamic> listaProdutosVarejo = JsonConvert.DeserializeObject<List<dynamic>>(jsonObject["search"].ToString());

                var json2 = _integracaoRepositorio.CargaCyviliaProduto(URLBaseIntegracaoCyvilia2, Cyvilia_api_key).Result;
                var jsonObject2 = JObject.Parse(json2);
                List<dynamic> listaProdutosIndustria = JsonConvert.DeserializeObject<List<dynamic>>(jsonObject2["search"].ToString());

                // Both fetches finish before anything is truncated, and the table is emptied only
                // if at least one list has items. When both responses are empty, the previously
                // staged products are kept.
                if (listaProdutosVarejo.Any() || listaProdutosIndustria.Any())
                {
                    using (var context = new Context())
                    {
                        context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaProdutoCyvilia]");
                    }
                }

                if (listaProdutosVarejo.Any())
                {
                    foreach (var produto in listaProdutosVarejo)
                    {
                        // Sets both flags explicitly on every item, so each staged row carries
                        // exactly one true flag. For example, 3 retail and 2 industry products
                        // give 3 rows with Varejo true and 2 with Industria true.
                        produto.Varejo = true;
                        produto.Industria = false;
                        retorno = new CargaProdutoBusiness().Insert(produto);
                        // The first failed insert stops the whole load at once and returns the
                        // fixed message. Rows inserted so far stay staged, and Carga is skipped.
                        if (!retorno.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "CargaCyviliaProduto";
                            return retorno;
                        }
                    }
                }

                if (listaProdutosIndustria.Any())
                {
                    foreach (var produto in listaProdutosIndustria)
                    {
                        produto.Varejo = false;
                        produto.Industria = true;
                        retorno = new CargaProdutoBusiness().Insert(produto);
                        if (!retorno.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "CargaCyviliaProduto";
                            return retorno;
                        }
                    }
                }

                // The Carga result replaces whatever the last insert returned, so this is what the
                // caller sees on success.
                retorno = new CargaProdutoBusiness().Carga();
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProduto - Message: " + e.Message;
            }

            return retorno;
        }

        public Retorno CargaCyviliaProdutoImposto(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            var retorno = new Retorno();
            try
            {
                // Fetches tax data for products from a single URL.
                var json = _integracaoRepositorio.CargaCyviliaProdutoImposto(URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result;
                var jsonObject = JObject.Parse(json);
                List<dynamic> listaProdutoImposto = JsonConvert.DeserializeObject<List<dynamic>>(jsonObject["search"].ToString());

                // As with products, the table is truncated only after a successful, non-empty
                // fetch. An empty response keeps the old rows.
                if (listaProdutoImposto.Any())
                {
                    using (var context = new Context())
                    {
                        context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaProdutoImpostoCyvilia]");
                    }
                }

                foreach (var produtoImposto in listaProdutoImposto)
                {
                    // The insert result is not read, so only an exception stops this loop.
                    new CargaProdutoImpostoBusiness().Insert(produtoImposto);
                }

                // Carga runs even when the list was empty, so it then works on the rows that were
                // kept from the previous load.
                retorno = new CargaProdutoImpostoBusiness().Carga();
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto - Message: " + e.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the other two Cyvilia loads, this one truncates before fetching. A failed or
        /// empty fetch leaves the price table empty when Carga runs.
        /// </summary>
        public Retorno CargaCyviliaTabelaPreco(string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaTabelaPrecoCyvilia]");
                }
                var json = _integracaoRepositorio.CargaCyviliaTabelaPreco(URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result;
                var jsonObject = JObject.Parse(json);
                List<dynamic> listaTabelaPrecoCyvilia = JsonConvert.DeserializeObject<List<dynamic>>(jsonObject["search"].ToString());

                foreach (var tabelaPrecoCyvilia in listaTabelaPrecoCyvilia)
                {
                    new CargaTabelaPrecoBusiness().Insert(tabelaPrecoCyvilia);
                }

                // The returned Retorno is Carga's result. The per-row Insert calls above report
                // nothing unless they throw.
                retorno = new CargaTabelaPrecoBusiness().Carga();
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaTabelaPreco - Message: " + e.Message;
            }

            return retorno;
        }
    }
}
