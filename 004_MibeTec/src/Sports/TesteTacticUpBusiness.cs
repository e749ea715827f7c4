/*
 * Keeps TacticUp test records in step with a remote service reached through IntegracaoTacticUp.
 * Listing a student's tests loads them and asks the service about each test not yet at status
 * 9101. Any test the service reports as concluded is written with 9101, and the list is then
 * loaded again. Inserts go through the repository with a starting status of 9100. Updates open
 * their own Context and change only the status and the update time. Remote calls block on .Result,
 * so a list request waits for one service round trip per pending test.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.IntegracaoSports.TacticUp;
using BelreVik.Sports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MibeTec.Sports;

namespace MibeTec.Sports
{
    public class TesteTacticUpBusiness : BaseBusiness<TesteTacticUpDTO>
    {
        private readonly TesteTacticUpRepositorio _testeTacticUpRepositorio;
        private readonly IntegracaoTacticUp _integracaoTacticUp;
        public TesteTacticUpBusiness()
        {
            _testeTacticUpRepositorio = new TesteTacticUpRepositorio();
            _integracaoTacticUp = new IntegracaoTacticUp();
        }

        /// <summary>
        /// CaminhoImagem is passed to the repository on both loads; the business code itself does
        /// not use it.
        /// </summary>
        public Retorno<List<TesteTacticUpDTO>> SelectTesteTacticUpPorIdTipoStatus(int IdAluno, int IdTipoStatus, string CaminhoImagem)
        {
            Retorno<List<TesteTacticUpDTO>> retorno = new Retorno<List<TesteTacticUpDTO>>();
            try
            {
                retorno.Data = _testeTacticUpRepositorio.SelectTesteTacticUpPorIdTipoStatus(IdAluno, IdTipoStatus, CaminhoImagem);

                // This may change statuses in the database, and it also edits the DTOs in
                // retorno.Data in place.
                this.AtualizaTestesPendentes(retorno.Data);

                // Reloading makes the returned list show statuses written during the previous
                // step.
                retorno.Data = _testeTacticUpRepositorio.SelectTesteTacticUpPorIdTipoStatus(IdAluno, IdTipoStatus, CaminhoImagem);
            }
            catch (Exception)
            {
                // Errors from either load or from the remote sync, such as a JSON parse failure,
                // end here.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de testes!";
            }

            return retorno;
        }




        public Retorno InsertUpdateTesteTacticUp(TesteTacticUpDTO testeTacticUp)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // When Id is 0, this lookup finds nothing and the else branch ignores it. When
                    // a positive Id has no row, the next assignment throws and the catch reports
                    // the error.
                    var testeTacticUpInc = context.TesteTacticUp.FirstOrDefault(f => f.Id == testeTacticUp.Id);
                    if (testeTacticUp.Id > 0)
                    {
                        testeTacticUpInc.Id = testeTacticUp.Id;
                        // Only the status and DataAtualizacao change, and the tracked entity is
                        // saved through this context. Codigo, URLTeste and IdAluno stay as stored.
                        testeTacticUpInc.IdTipoStatusTesteTacticUp = testeTacticUp.IdTipoStatusTesteTacticUp;
                        testeTacticUpInc.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Teste alterado com sucesso!";
                    }
                    else
                    {
                        // The insert goes through the repository, not through the context opened
                        // above, so the new row does not depend on that context being saved.
                        var idtesteTacticUp = _testeTacticUpRepositorio.Save(InsertEntidade(testeTacticUp));
                        retorno.Data = idtesteTacticUp.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Teste incluído com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir liga!";
            }

            return retorno;
        }

        private TesteTacticUp InsertEntidade(TesteTacticUpDTO testeTacticUp)
        {
            // Every new test starts active at status 9100. URLTeste and Codigo are copied from the
            // DTO as given.
            return new TesteTacticUp()
            {
                Codigo = testeTacticUp.Codigo,
                IdAluno = testeTacticUp.IdAluno,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdTipoStatusTesteTacticUp = 9100,
                URLTeste = testeTacticUp.URLTeste


            };
        }


        public Retorno UpdateTacticUp(TesteTacticUpDTO testeTacticUp)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // There is no Id check here. A missing row makes the next line throw, which
                    // returns Sucesso false.
                    var testeTacticUpInc = context.TesteTacticUp.FirstOrDefault(f => f.Id == testeTacticUp.Id);

                    testeTacticUpInc.Id = testeTacticUp.Id;
                    testeTacticUpInc.IdTipoStatusTesteTacticUp = testeTacticUp.IdTipoStatusTesteTacticUp;
                    testeTacticUpInc.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Teste alterado com sucesso!";

                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir liga!";
            }

            return retorno;
        }








        public void NovoTeste(TesteTacticUpDTO teste)
        {
            // The service body is JSON whose response property is itself a JSON string, so it is
            // parsed twice: first as an object, then the string is deserialized.
            dynamic json = JObject.Parse(_integracaoTacticUp.RequestNovoTeste(teste).Result);
            var objtesteTacticUpDTO = JsonConvert.DeserializeObject<RetornoTesteTacticUpDTO>((string)json.response);
        }


        public void AtualizaTestesPendentes(List<TesteTacticUpDTO> listaTestes)
        {
            // Tests already at 9101 are skipped, so a finished test never triggers another remote
            // call. ToList copies the filter result before the loop writes to the items.
            foreach (var TesteDTO in listaTestes.Where(w => w.IdTipoStatusTesteTacticUp != 9101).ToList())
            {
                var stringRetorno = _integracaoTacticUp.RequestConsultaTeste(TesteDTO).Result;
                // An empty body makes the test keep its current status and skips parsing for it.
                if (stringRetorno != "")
                {
                    dynamic json = JObject.Parse(stringRetorno);
                    var objtesteTacticUpDTO = JsonConvert.DeserializeObject<RetornoTesteTacticUpDTO>((string)json.response);
                    // Any test_status other than concluded leaves the test unchanged until a later
                    // listing checks it again.
                    if (objtesteTacticUpDTO.test_status == "concluded")
                    {
                        // Setting 9101 on the DTO before the update makes UpdateTacticUp write
                        // that value. UpdateTacticUp catches its own exceptions, so a failed save
                        // does not stop the loop.
                        TesteDTO.IdTipoStatusTesteTacticUp = 9101;
                        UpdateTacticUp(TesteDTO);
                    }
                }
            }
        }
    }
}
