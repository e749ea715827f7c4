/*
 * Records a field employee's trip and its intermediate stops, then files a pending time entry
 * built from those stops. Processo checks the trip GUID. For a new trip it inserts the trip, its
 * stops and the time entry in one transaction. For a known trip it adds only the stops and the
 * time entry. InsertLocalIntermediario saves each stop's Base64 image as a PNG file under
 * CaminhoInsertImagemPonto and stores the file name in place of the image data. It skips stops
 * whose GUID already exists and deletes the image file if the stop cannot be saved. Failures are
 * reported through the shared Retorno, while exceptions while saving a stop are logged and
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using MibeTec.Erros;
using MibeTec.GestaoPontos;
using MibeTec.Global;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.GestaoPontos;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using ZenraVel.Retornos;
using BelreVik.Global;
using System.Data.Entity;
using System.Drawing;

namespace MibeTec.PontoEletronico
{
    public class ProcessoDeslocamento : ProcessoGame
    {
        /// <summary>
        /// This is not set anywhere in this class.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// InsertDeslocamento sets this when it creates a trip. When it is still 0,
        /// InsertLocalIntermediario resolves it by GUID.
        /// </summary>
        public int IdDeslocamento { get; set; }
        private DeslocamentoRequisicaoDTO Deslocamento { get; set; }

        public string CaminhoInsertImagemPonto { get; set; }

        /// <summary>
        /// The getter always returns the current time and the setter does nothing, so the trip's
        /// own DataReferencia string is the date actually used.
        /// </summary>
        public override DateTime DataReferencia { get => DateTime.Now; set { } }
        /// <summary>
        /// The getter is fixed at 0 and the setter does nothing.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public ProcessoDeslocamento(DeslocamentoRequisicaoDTO deslocamento, string caminhoInsertImagemPonto)
        {
            this.Deslocamento = deslocamento;
            // The trip's user becomes the executor kept by the base class.
            this.IdExecutor = deslocamento.IdUsuario;
            this.CaminhoInsertImagemPonto = caminhoInsertImagemPonto;
        }

        public override void Processo(Retorno retorno)
        {
       
            using (Context context = new Context())
            {
                // A trip counts as already recorded when its GUID, reference date and user match
                // an existing one. This branch handles retries that send more stops.
                var existe = new GuidRepositorio().ExisteDeslocamento(Deslocamento.GUID, Deslocamento.DataReferencia, Deslocamento.IdUsuario);
                if (existe)
                {
                    var repo = new GuidRepositorio();
                    GUIDExistente = true;

                    // Returning inside this using disposes the transaction without a commit, which
                    // in Entity Framework rolls it back.
                    using (var trans = context.Database.BeginTransaction())
                    {

                        // When a known trip arrives with a null stop list, nothing is written and
                        // Processo returns without changing retorno.
                        if (this.Deslocamento.ListaLocalIntermediario != null)
                        {
                            this.InsertLocalIntermediario(context, retorno);
                            if (!retorno.Sucesso) return;
                            this.InsertGestaoPonto(context, Deslocamento, retorno);
                            if (!retorno.Sucesso) return;


                            trans.Commit();
                        }
                    }
                }
                else
                {
                    using (var trans = context.Database.BeginTransaction())
                    {
                        this.InsertDeslocamento(context, Deslocamento, retorno);
                        // The explicit rollback undoes a trip row that may already be saved before
                        // the stops failed.
                        if (!retorno.Sucesso) { trans.Rollback(); return; }
                        // The time entry is added only after the trip and all its stops have been
                        // saved.
                        this.InsertGestaoPonto(context, Deslocamento, retorno);
                        if (!retorno.Sucesso) return;


                        trans.Commit();
                    }
                }
            }

        }
        private void InsertGestaoPonto(Context context, DeslocamentoRequisicaoDTO Deslocamento, Retorno retorno)
        {
            // usuario.Data supplies the company id for the time entry.
            var usuario = new UsuarioBusiness().SelectUsuario(Deslocamento.IdUsuario);

            var gestaoPonto = new GestaoPontoDTO();

            gestaoPonto.IdUsuario = Deslocamento.IdUsuario;
            // DataReferencia is read as a compact date: characters 0–3 are the year, 4–5 the month
            // and 6–7 the day, which are rejoined with hyphens. A string shorter than eight
            // characters makes Substring throw.
            var ano = Deslocamento.DataReferencia.Substring(0, 4);
            var mes = Deslocamento.DataReferencia.Substring(4, 2);
            var dia = Deslocamento.DataReferencia.Substring(6, 2);

            gestaoPonto.Data = ano + '-' + mes + '-' + dia;
            gestaoPonto.IdStatusGestaoPonto = 10203; //pendente aprovacao
            gestaoPonto.IdEmpresa = usuario.Data.IdEmpresa;


            // Each stop becomes one punch, in the order of the list.
            gestaoPonto.ListaGestaoPontoApontamentos = new List<GestaoPontoApontamentoDTO>();



            // On a new trip this method runs even when ListaLocalIntermediario is null; the
            // entry then has no punches.
            if (Deslocamento.ListaLocalIntermediario != null)
            foreach (var item in Deslocamento.ListaLocalIntermediario)
            {
                GestaoPontoApontamentoDTO gestaoPontoApotamento = new GestaoPontoApontamentoDTO();

                gestaoPontoApotamento.Hora = item.Hora;

                // These four checks cover two punch kinds crossed with two location kinds. A stop
                // that matches none of them is still added, with IdTipoBatidaPonto left unset.
                if (item.IdTipoApontamento == 3400 && item.IdTipoLocalIntermediario == 3500)
                {
                    gestaoPontoApotamento.IdTipoBatidaPonto = 9300;//ENTRADA/CLIENTE
                }
                if (item.IdTipoApontamento == 3400 && item.IdTipoLocalIntermediario == 3501)
                {
                    gestaoPontoApotamento.IdTipoBatidaPonto = 9301;//ENTRADA/RESIDENCIA
                }
                if (item.IdTipoApontamento == 3401 && item.IdTipoLocalIntermediario == 3500)
                {
                    gestaoPontoApotamento.IdTipoBatidaPonto = 9302;//SAIDA/CLIENTE
                }
                if (item.IdTipoApontamento == 3401 && item.IdTipoLocalIntermediario == 3501)
                {
                    gestaoPontoApotamento.IdTipoBatidaPonto = 9303;//SAIDA/RESIDENCIA
                }


                gestaoPonto.ListaGestaoPontoApontamentos.Add(gestaoPontoApotamento);

            }

            // The time entry is inserted through its own business class, without the Context
            // passed in here.
            var resultGestaoPonto = new GestaoPontoBusiness().InsertGestaoPonto(gestaoPonto);

            if (!resultGestaoPonto.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = resultGestaoPonto.Mensagem;
                return;
            }

        }
        private void InsertDeslocamento(Context context, DeslocamentoRequisicaoDTO Deslocamento, Retorno retorno)
        {
            var result = new DeslocamentoBusiness().InsertDeslocamento(context, Deslocamento);
            if (!result.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = result.Mensagem;
                return;
            }
            // The new trip id is kept so that the stops saved next are linked to it.
            this.IdDeslocamento = result.Data;
            // For a new trip, a null stop list means only the trip row is written before the time
            // entry.
            if (this.Deslocamento.ListaLocalIntermediario != null)
            {
                this.InsertLocalIntermediario(context, retorno);
                if (!retorno.Sucesso) return;
            }
        }

        private void InsertLocalIntermediario(Context context, Retorno retorno)
        {
            // An empty list skips the id lookup and all stop inserts.
            if (Deslocamento.ListaLocalIntermediario.Any())
            {
                // On the path for an already recorded trip, InsertDeslocamento has not run, so the
                // trip id is looked up by GUID. If the lookup fails, the id stays unchanged.
                if (this.IdDeslocamento == 0)
                {
                    var resultDeslocamento = new DeslocamentoBusiness().SelectDeslocamentoPorGUID(Deslocamento.GUID);
                    if (resultDeslocamento.Sucesso)
                    {
                        IdDeslocamento = resultDeslocamento.Data.Id;
                    }


                }


                foreach (var item in Deslocamento.ListaLocalIntermediario)
                {
                    // A stop counts as a duplicate when its GUID, location kind and punch kind all
                    // match. A duplicate is skipped, and the result is marked as successful so a
                    // resent batch does not fail.
                    var existe = new GuidRepositorio().ExisteLocalIntermediario(item.GUID, item.IdTipoLocalIntermediario, item.IdTipoApontamento);
                    if (existe)
                    {
                        var repo = new GuidRepositorio();
                        GUIDExistente = true;

                        retorno.Sucesso = true;
                        continue;
                    }
                    // A fresh GUID names each image file, so two stops never share a file name.
                    Guid myuuid = Guid.NewGuid();
                    string myuuidAsString = myuuid.ToString();
                    var nomeImagem = myuuidAsString + ".png";

                    try
                    {
                        if (!string.IsNullOrEmpty(item.Imagem))
                        {

                            // An invalid Base64 string throws here, and the catch below logs it
                            // and rethrows.
                            var bytes = Convert.FromBase64String(item.Imagem);
                            var ms = new MemoryStream(bytes, 0, bytes.Length);
                            var imagem = Image.FromStream(ms, true);

                            // The folder and the file name are joined by plain concatenation, so
                            // CaminhoInsertImagemPonto must end with a path separator.
                            imagem.Save(this.CaminhoInsertImagemPonto + nomeImagem, ImageFormat.Png);




                            // From here on the stop carries the saved file name instead of the
                            // image data, and that name is what gets stored.
                            item.Imagem = nomeImagem;
                        }
                        var result = new LocalIntermediarioBusiness().InsertLocalIntermediario(context, item, this.IdDeslocamento);
                        if (!result.Sucesso)
                        {
                            // This removes the file written above, so a stop that could not be
                            // saved leaves no image behind.
                            if (!string.IsNullOrEmpty(item.Imagem) && File.Exists(this.CaminhoInsertImagemPonto + nomeImagem))
                            {
                                File.Delete(this.CaminhoInsertImagemPonto + nomeImagem);
                            }

                            retorno.Sucesso = false;
                            retorno.Mensagem = result.Mensagem;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged before the file is removed and the exception is
                        // rethrown.
                        new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                        if (!string.IsNullOrEmpty(item.Imagem) && File.Exists(this.CaminhoInsertImagemPonto + nomeImagem))
                        {
                            File.Delete(this.CaminhoInsertImagemPonto + nomeImagem);
                        }
                        // Rethrowing lets the exception leave Processo, which disposes the open
                        // transaction without a commit.
                        throw;
                    }
                }
            }
        }
        public override void ValidarProcesso(Retorno retorno)
        {
         
        }
    }
}
