/*
 * Serves the time-clock module: it reads punch reports for a company and a period, and writes a
 * day's status, justification and four punches. The read methods pass their filters to
 * GestaoPontoRepositorio, and the mirror reports rewrite second counts as clock strings.
 * UpdateGestaoPonto works in one SydeRo.Context. It finds each day row by user and date and
 * changes its punches only while the row is pending. It writes an audit entry for each punch whose
 * JSON changed, and commits with a single SaveChanges at the end. InsertGestaoPonto takes a day
 * from the app, reuses or creates its day row, and adds only the punch types that are not stored
 * yet.
 */
using QualeMex.GestaoPontos;
using WellaNix.GestaoPontos;
using ZenraVel.Retornos;
using BelreVik.GestaoPontos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MibeTec.Base;
using Newtonsoft.Json;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIO;
using System.Web.UI.WebControls;
using System.Web.UI;
using BelreVik.Global;
using ZenraVel;
using QualeMex.Auditorias;
using System.Data.Entity;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using System.Globalization;
using Google.Apis.Json;
using Google.Apis.Requests;
using Google.Apis.Util;
using MibeTec.Auditorias;
using MibeTec.ServicosFacilities;

namespace MibeTec.GestaoPontos
{
    public class GestaoPontoBusiness : BaseBusiness<GestaoPontoDTO>
    {
        /// <summary>
        /// Saves day rows. Its Save takes the caller's context, so inserts happen in the same
        /// context as the calling method's other changes.
        /// </summary>
        private readonly GestaoPontoRepositorio _gestaoPontoRepositorio;
        /// <summary>
        /// Saves single punches (an hour and a punch type) that link to a day row through
        /// IdGestaoPonto.
        /// </summary>
        private readonly GestaoPontoApontamentoRepositorio _gestaoPontoApontamentoRepositorio;

        public GestaoPontoBusiness()
        {
            _gestaoPontoRepositorio = new GestaoPontoRepositorio();
            _gestaoPontoApontamentoRepositorio = new GestaoPontoApontamentoRepositorio();
        }

        /// <summary>
        /// Returns the repository's DataSet for the given users, approvers and date range. The
        /// arrays are passed as given, so what an empty array means is decided by the repository.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPonto(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                DataSet dataset = _gestaoPontoRepositorio.SelectGestaoPonto(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
                retorno.Data = dataset;
            }
            catch (Exception e)
            {
                // Every read method here handles failure the same way: the exception is discarded,
                // Data stays unset, and Sucesso is false with the same fixed message.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// Uses the same filters as SelectGestaoPonto but calls the repository's extraction query.
        /// Nothing is reshaped here.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPontoExtracao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                DataSet dataset = _gestaoPontoRepositorio.SelectGestaoPontoExtracao(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
                retorno.Data = dataset;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns the mirror-with-abono data as a raw DataSet. Unlike the PDF variant below, the
        /// durations stay in the form the repository gives them.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPontoApontamentosEspelhoPontoAbono(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                DataSet dataset = _gestaoPontoRepositorio.SelectGestaoPontoApontamentosEspelhoPontoAbono(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
                retorno.Data = dataset;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// Runs the punch extraction query with the same filters. The DataSet is passed on
        /// untouched.
        /// </summary>
        public Retorno<DataSet> SelectGestaoPontoApontamentosExtracao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                DataSet dataset = _gestaoPontoRepositorio.SelectGestaoPontoApontamentosExtracao(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
                retorno.Data = dataset;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// Filters by a single user only, with no company or approver arguments. The list comes
        /// back as stored, with no duration conversion.
        /// </summary>
        public Retorno<List<RetornoGestaoPontoDTO>> SelectGestaoPontoPorIdUsuarioReferencia(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<RetornoGestaoPontoDTO>>();
            try
            {
                List<RetornoGestaoPontoDTO> gestaoPonto = _gestaoPontoRepositorio.SelectGestaoPontoPorIdUsuarioReferencia(IdUsuario, DataInicio, DataTermino);
                retorno.Data = gestaoPonto;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// Builds the mirror report. The repository rows are changed in place before they are
        /// returned, so Data holds clock strings, not second counts.
        /// </summary>
        public Retorno<List<GestaoPontoEspelhoPontoDTO>> SelectGestaoPontoApontamentosEspelhoPonto(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<GestaoPontoEspelhoPontoDTO>>();
            try
            {
                List<GestaoPontoEspelhoPontoDTO> gestaoPonto = _gestaoPontoRepositorio.SelectGestaoPontoApontamentosEspelhoPonto(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
                foreach (var item in gestaoPonto)
                {
                    // The repository hands back each duration as a second count in the string
                    // field, and it is replaced in place by hh:mm:ss. For example, 30600 becomes
                    // 08:30:00. The period totals and the balances go through FormataHoras, which
                    // keeps the total hours and the minus sign (90000 -> 25:00:00, -1800 ->
                    // -00:30:00). A non-numeric value throws, and the whole call fails.
                    item.PeriodoManha = TimeSpan.FromSeconds(Convert.ToDouble(item.PeriodoManha)).ToString(@"hh\:mm\:ss");
                    // The per-day fields use the custom hh format. hh is the hour-of-day part and
                    // has no sign, so it fits values under 24 h; 90000 seconds here would read
                    // 01:00:00.
                    item.PeriodoTarde = TimeSpan.FromSeconds(Convert.ToDouble(item.PeriodoTarde)).ToString(@"hh\:mm\:ss");
                    item.HorasTrabalhadas = TimeSpan.FromSeconds(Convert.ToDouble(item.HorasTrabalhadas)).ToString(@"hh\:mm\:ss");
                    item.Saldo = FormataHoras(item.Saldo);
                    item.HorasTrabalhadasMes = FormataHoras(item.HorasTrabalhadasMes);
                    item.SaldoMes = FormataHoras(item.SaldoMes);
                    item.HorasFaltas = FormataHoras(item.HorasFaltas);
                }
                // If any row fails to convert, this line is never reached and the partly rewritten
                // list is discarded.
                retorno.Data = gestaoPonto;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// PDF variant of the mirror report with abono figures. Each row gets the same in-place
        /// conversion, and one failing row makes the whole call fail.
        /// </summary>
        public Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>> SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<GestaoPontoEspelhoPontoAbonoDTO>>();
            try
            {
                List<GestaoPontoEspelhoPontoAbonoDTO> gestaoPonto = _gestaoPontoRepositorio.SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(IdEmpresa, IdUsuarioLogado, IdUsuario, IdAprovador, DataInicio, DataTermino);
                foreach (var item in gestaoPonto)
                {
                    // Same seconds-to-hh:mm:ss rewrite as the plain report, with the period
                    // totals and balances in total hours and signed. This report also converts
                    // the Abono totals.
                    item.PeriodoManha = TimeSpan.FromSeconds(Convert.ToDouble(item.PeriodoManha)).ToString(@"hh\:mm\:ss");
                    item.PeriodoTarde = TimeSpan.FromSeconds(Convert.ToDouble(item.PeriodoTarde)).ToString(@"hh\:mm\:ss");
                    item.HorasTrabalhadas = TimeSpan.FromSeconds(Convert.ToDouble(item.HorasTrabalhadas)).ToString(@"hh\:mm\:ss");
                    item.Saldo = FormataHoras(item.Saldo);
                    item.SaldoAbono = FormataHoras(item.SaldoAbono);
                    // HorasTrabalhadasAbono is a per-day value, so it takes the hh format.
                    // SaldoAbono and the monthly abono totals go through FormataHoras instead.
                    item.HorasTrabalhadasAbono = TimeSpan.FromSeconds(Convert.ToDouble(item.HorasTrabalhadasAbono)).ToString(@"hh\:mm\:ss");
                    item.HorasTrabalhadasMes = FormataHoras(item.HorasTrabalhadasMes);
                    item.SaldoMes = FormataHoras(item.SaldoMes);
                    item.HorasTrabalhadasMesAbono = FormataHoras(item.HorasTrabalhadasMesAbono);
                    item.SaldoMesAbono = FormataHoras(item.SaldoMesAbono);
                    item.HorasFaltas = FormataHoras(item.HorasFaltas);
                }
                retorno.Data = gestaoPonto;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os dados!";
            }
            return retorno;
        }

        /// <summary>
        /// Saves edits to a list of days in one context. For each day it makes sure a row exists
        /// and sets the justification. Only while the row is Pendente does it also copy the status
        /// and approver and rewrite the four punches, auditing each punch whose JSON changed. One
        /// SaveChanges after the loop commits all tracked changes.
        /// </summary>
        public Retorno<int> UpdateGestaoPonto(List<RetornoGestaoPontoDTO> retornoGestaoPonto)
        {
            var retorno = new Retorno<int>();
            using (var context = new SydeRo.Context())
            {
                try
                {
                    foreach (var gestaoPonto in retornoGestaoPonto)
                    {
                        // An Id of 0 marks a day with no row yet. A row is inserted, and its new
                        // Id is copied back into the DTO, because InsertEntidadeApontamento later
                        // reads that Id as IdGestaoPonto.
                        if (gestaoPonto.Id == 0)
                        {
                            // Save gets the shared context, and the entity it returns supplies the
                            // generated Id.
                            var entidadeInsert = _gestaoPontoRepositorio.Save(context, InsertEntidade(gestaoPonto));

                            if (entidadeInsert != null)
                            {
                                gestaoPonto.Id = entidadeInsert.Id;
                            }
                        }
                        // The row is looked up again by user and date rather than by Id, so a
                        // just-inserted row and an existing one take the same path. If nothing
                        // matches, the next line throws and the catch reports failure.
                        var entidadeUpdate = context.GestaoPontos.FirstOrDefault(f => f.IdUsuario == gestaoPonto.IdUsuario && f.Data == gestaoPonto.Data);
                        entidadeUpdate.Justificativa = gestaoPonto.Justificativa;
                        // A day that is not Pendente keeps its status, approver and punches; only
                        // the justification set above changes.
                        if (entidadeUpdate.IdStatusGestaoPonto == (int)ZenraVel.Enums.EnumStatusGestaoPonto.Pendente)
                        {
                            // Status and approver are taken from the incoming DTO and replace the
                            // pending values.
                            entidadeUpdate.IdStatusGestaoPonto = gestaoPonto.IdStatus;
                            entidadeUpdate.IdAprovador = gestaoPonto.IdAprovador;
                            // Each pass handles one punch type in a fixed order: 0 Entrada, 1
                            // InicioIntervalo, 2 VoltaIntervalo (filled from TerminoIntervalo), 3
                            // Saida. Every pass builds a fresh AuditoriaDTO attributed to the
                            // approver.
                            for (int i = 0; i < 4; i++)
                            {
                                AuditoriaDTO auditoria = new AuditoriaDTO();
                                auditoria.IdUsuario = (int)gestaoPonto.IdAprovador;
                                auditoria.IdEmpresa = gestaoPonto.IdEmpresa;
                                auditoria.IdFuncionalidade = (int)ZenraVel.Enums.EnumFuncionalidade.GestaoPonto;
                                if (i == 0)
                                {
                                    // Finds the day's stored Entrada punch. The other passes
                                    // repeat this lookup with their own punch type.
                                    var gestaoPontoApontamentos = context.GestaoPontoApontamentos.FirstOrDefault(f => f.IdGestaoPonto == entidadeUpdate.Id && f.IdTipoBatidaPonto == (int)ZenraVel.Enums.EnumTipoBatidaPonto.Entrada);
                                    if (gestaoPontoApontamentos != null)
                                    {
                                        // antes and depois point to the same tracked entity, not
                                        // to copies. That is why the snapshot is serialized right
                                        // away. DataAtualizacao is set to null so the timestamp
                                        // does not make the two JSON strings differ; the new
                                        // timestamp is put back after depois is serialized.
                                        var antes = gestaoPontoApontamentos;
                                        antes.DataAtualizacao = null;
                                        auditoria.Antes = JsonConvert.SerializeObject(antes);
                                        if (gestaoPontoApontamentos != null)
                                        {
                                            // A blank incoming hour keeps the stored hour, so only
                                            // filled fields overwrite a punch.
                                            if (!String.IsNullOrWhiteSpace(gestaoPonto.Entrada))
                                                gestaoPontoApontamentos.Hora = gestaoPonto.Entrada;
                                            gestaoPontoApontamentos.IdTipoBatidaPonto = (int)ZenraVel.Enums.EnumTipoBatidaPonto.Entrada;
                                            // Convert.ToDateTime on a DateTime returns the same
                                            // value, so this is the current local time. The
                                            // culture only affects string input.
                                            gestaoPontoApontamentos.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);
                                        }
                                        else
                                        {
                                            _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.Entrada, (int)ZenraVel.Enums.EnumTipoBatidaPonto.Entrada));
                                        }
                                        var depois = gestaoPontoApontamentos;
                                        var dataAtualizacao = depois.DataAtualizacao;
                                        depois.DataAtualizacao = null;
                                        auditoria.Depois = JsonConvert.SerializeObject(depois);
                                        depois.DataAtualizacao = dataAtualizacao;
                                    }
                                    else
                                    {
                                        // With no stored punch, a new one is saved with the
                                        // incoming hour, even if that hour is blank. Antes and
                                        // Depois both stay null, so no audit entry is written for
                                        // this insert.
                                        _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.Entrada, (int)ZenraVel.Enums.EnumTipoBatidaPonto.Entrada));
                                    }
                                }
                                else if (i == 1)
                                {
                                    var gestaoPontoApontamentos = context.GestaoPontoApontamentos.FirstOrDefault(f => f.IdGestaoPonto == entidadeUpdate.Id && f.IdTipoBatidaPonto == (int)ZenraVel.Enums.EnumTipoBatidaPonto.InicioIntervalo);
                                    if (gestaoPontoApontamentos != null)
                                    {
                                        var antes = gestaoPontoApontamentos;
                                        antes.DataAtualizacao = null;
                                        auditoria.Antes = JsonConvert.SerializeObject(antes);
                                        if (gestaoPontoApontamentos != null)
                                        {
                                            if (!String.IsNullOrWhiteSpace(gestaoPonto.InicioIntervalo))
                                                gestaoPontoApontamentos.Hora = gestaoPonto.InicioIntervalo;
                                            gestaoPontoApontamentos.IdTipoBatidaPonto = (int)ZenraVel.Enums.EnumTipoBatidaPonto.InicioIntervalo;
                                            gestaoPontoApontamentos.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);
                                        }
                                        else
                                        {
                                            _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.InicioIntervalo, (int)ZenraVel.Enums.EnumTipoBatidaPonto.InicioIntervalo));
                                        }
                                        var depois = gestaoPontoApontamentos;
                                        var dataAtualizacao = depois.DataAtualizacao;
                                        depois.DataAtualizacao = null;
                                        auditoria.Depois = JsonConvert.SerializeObject(depois);
                                        depois.DataAtualizacao = dataAtualizacao;
                                    }
                                    else
                                    {
                                        // Same insert path as for Entrada, here for the start of
                                        // the break.
                                        _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.InicioIntervalo, (int)ZenraVel.Enums.EnumTipoBatidaPonto.InicioIntervalo));
                                    }
                                }
                                else if (i == 2)
                                {
                                    var gestaoPontoApontamentos = context.GestaoPontoApontamentos.FirstOrDefault(f => f.IdGestaoPonto == entidadeUpdate.Id && f.IdTipoBatidaPonto == (int)ZenraVel.Enums.EnumTipoBatidaPonto.VoltaIntervalo);
                                    if (gestaoPontoApontamentos != null)
                                    {
                                        var antes = gestaoPontoApontamentos;
                                        antes.DataAtualizacao = null;                                      
                                        auditoria.Antes = JsonConvert.SerializeObject(antes);
                                        if (gestaoPontoApontamentos != null)
                                        {
                                            if (!String.IsNullOrWhiteSpace(gestaoPonto.TerminoIntervalo))
                                                gestaoPontoApontamentos.Hora = gestaoPonto.TerminoIntervalo;
                                            gestaoPontoApontamentos.IdTipoBatidaPonto = (int)ZenraVel.Enums.EnumTipoBatidaPonto.VoltaIntervalo;
                                            gestaoPontoApontamentos.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);
                                        }
                                        else
                                        {
                                            _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.TerminoIntervalo, (int)ZenraVel.Enums.EnumTipoBatidaPonto.VoltaIntervalo));
                                        }
                                        var depois = gestaoPontoApontamentos;
                                        var dataAtualizacao = depois.DataAtualizacao;
                                        depois.DataAtualizacao = null;
                                        auditoria.Depois = JsonConvert.SerializeObject(depois);
                                        depois.DataAtualizacao = dataAtualizacao;
                                    }
                                    else
                                    {
                                        // The break-return punch is filled from TerminoIntervalo.
                                        _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.TerminoIntervalo, (int)ZenraVel.Enums.EnumTipoBatidaPonto.VoltaIntervalo));
                                    }
                                }
                                else if (i == 3)
                                {
                                    var gestaoPontoApontamentos = context.GestaoPontoApontamentos.FirstOrDefault(f => f.IdGestaoPonto == entidadeUpdate.Id && f.IdTipoBatidaPonto == (int)ZenraVel.Enums.EnumTipoBatidaPonto.Saida);
                                    if (gestaoPontoApontamentos != null)
                                    {
                                        var antes = gestaoPontoApontamentos;
                                        antes.DataAtualizacao = null;
                                        auditoria.Antes = JsonConvert.SerializeObject(antes);
                                        if (gestaoPontoApontamentos != null)
                                        {
                                            if(!String.IsNullOrWhiteSpace(gestaoPonto.Saida))
                                            gestaoPontoApontamentos.Hora = gestaoPonto.Saida;
                                            gestaoPontoApontamentos.IdTipoBatidaPonto = (int)ZenraVel.Enums.EnumTipoBatidaPonto.Saida;
                                            gestaoPontoApontamentos.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);
                                        }
                                        else
                                        {
                                            _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.Saida, (int)ZenraVel.Enums.EnumTipoBatidaPonto.Saida));
                                        }
                                        var depois = gestaoPontoApontamentos;
                                        var dataAtualizacao = depois.DataAtualizacao;
                                        depois.DataAtualizacao = null;
                                        auditoria.Depois = JsonConvert.SerializeObject(depois);
                                        depois.DataAtualizacao = dataAtualizacao;
                                    }
                                    else
                                    {
                                        // The exit punch is inserted when the day had none stored.
                                        _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamento(gestaoPonto, gestaoPonto.Saida, (int)ZenraVel.Enums.EnumTipoBatidaPonto.Saida));
                                    }
                                }
                                // Both strings are serialized with DataAtualizacao null, so they
                                // differ only when Hora changed. A blank or unchanged hour, or a
                                // newly inserted punch (both null), leaves no audit entry.
                                // Example: stored 08:00 and incoming 08:00 give equal JSON and no
                                // entry; incoming 08:15 gives one.
                                if(auditoria.Antes == auditoria.Depois)
                                {
                                    auditoria = null;
                                }
                                if (auditoria != null)
                                {
                                    // A failed audit insert returns at once. This happens before
                                    // context.SaveChanges, so the status and punch edits tracked
                                    // so far in this call are not committed by this method.
                                    if (!new AuditoriaBusiness().InsertAuditoria(auditoria).Sucesso)
                                    {
                                        retorno.Sucesso = false;
                                        retorno.Mensagem = "Ocorreu um erro ao inserir auditoria!";
                                        return retorno;
                                    }
                                }
                            }
                        }

                    }
                    // Commits the tracked edits of every day in the list together. An exception
                    // anywhere above goes to the catch, and this commit is skipped.
                    context.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Apontamento alterado com sucesso!";
                }
                catch (Exception e)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao alterar o apontamento!";
                }
            }
            return retorno;
        }

        /// <summary>
        /// Stores a day sent by the app. It reuses the row for the same user and date, or inserts a
        /// new one, then attaches each incoming punch to that row's Id.
        /// </summary>
        public Retorno<int> InsertGestaoPonto(GestaoPontoDTO gestaoPonto)
        {
            var retorno = new Retorno<int>();
            using (var context = new SydeRo.Context())
            {
                int id = 0;

                var gestaoPontoExistente = context.GestaoPontos.FirstOrDefault(f => f.IdUsuario == gestaoPonto.IdUsuario && f.Data == gestaoPonto.Data);
                if (gestaoPontoExistente == null)
                {
                    var entidadeInsert = _gestaoPontoRepositorio.Save(context, InsertEntidadeApp(gestaoPonto));

                    // If Save returns null, id stays 0, and the punches below are linked to
                    // IdGestaoPonto 0.
                    if (entidadeInsert != null)
                    {
                        id = entidadeInsert.Id;
                    }
                }
                else
                {
                    // The existing row's Id is reused; its status, approver and justification are
                    // not changed by this call.
                    id = gestaoPontoExistente.Id;
                }
                // The list is iterated directly, so a null ListaGestaoPontoApontamentos throws.
                // This method has no catch, so the exception reaches the caller.
                foreach (var apontamentos in gestaoPonto.ListaGestaoPontoApontamentos)
                {
                    apontamentos.IdGestaoPonto = id;
                    // A punch is skipped when one already exists for this user, day and punch
                    // type, so a resent day adds no punch twice.
                    if (!new GuidRepositorio().ExisteGestaoPontoApontamento(gestaoPonto.IdUsuario, gestaoPonto.Data, apontamentos.IdTipoBatidaPonto))
                        _gestaoPontoApontamentoRepositorio.Save(context, InsertEntidadeApontamentoApp(apontamentos));
                }               
            }
            return retorno;
        }

        /// <summary>
        /// Builds a new day row from the web edit DTO: IdStatus maps to IdStatusGestaoPonto, the
        /// row is active, DataInclusao is now and DataAtualizacao is null.
        /// </summary>
        private GestaoPonto InsertEntidade(RetornoGestaoPontoDTO gestaoPonto)
        {
            return new GestaoPonto
            {
                Data = gestaoPonto.Data,
                IdStatusGestaoPonto = gestaoPonto.IdStatus,
                IdUsuario = gestaoPonto.IdUsuario,
                IdEmpresa = gestaoPonto.IdEmpresa,
                IdAprovador = gestaoPonto.IdAprovador,
                Justificativa = gestaoPonto.Justificativa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };
        }

        /// <summary>
        /// IdGestaoPonto comes from the DTO's Id. Call this only after the day row's Id has been
        /// copied back, or the punch would point to row 0.
        /// </summary>
        private GestaoPontoApontamento InsertEntidadeApontamento(RetornoGestaoPontoDTO gestaoPonto, string hora, int idTipoBatidaPonto)
        {
            return new GestaoPontoApontamento
            {
                IdGestaoPonto = gestaoPonto.Id,
                Hora = hora,
                IdTipoBatidaPonto = idTipoBatidaPonto,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };
        }

        /// <summary>
        /// App version of InsertEntidade. An IdAprovador of 0 becomes null, so an app day sent
        /// without an approver is stored with none; any other value is kept.
        /// </summary>
        private GestaoPonto InsertEntidadeApp(GestaoPontoDTO gestaoPonto)
        {
            return new GestaoPonto
            {
                Data = gestaoPonto.Data,
                IdStatusGestaoPonto = gestaoPonto.IdStatusGestaoPonto,
                IdUsuario = gestaoPonto.IdUsuario,
                IdEmpresa = gestaoPonto.IdEmpresa,
                IdAprovador = gestaoPonto.IdAprovador == 0 ? (int?)null : (int)gestaoPonto.IdAprovador,
                Justificativa = gestaoPonto.Justificativa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };
        }

        /// <summary>
        /// Copies the app punch as given. The caller must already have set IdGestaoPonto, as
        /// InsertGestaoPonto does.
        /// </summary>
        private GestaoPontoApontamento InsertEntidadeApontamentoApp(GestaoPontoApontamentoDTO gestaoPonto)
        {
            return new GestaoPontoApontamento
            {
                IdGestaoPonto = gestaoPonto.IdGestaoPonto,
                Hora = gestaoPonto.Hora,
                IdTipoBatidaPonto = gestaoPonto.IdTipoBatidaPonto,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };
        }

        // A second count as [-]hh:mm:ss in total hours, so a period total past 24 h and a
        // negative balance show in full.
        private static string FormataHoras(string segundos)
        {
            var tempo = TimeSpan.FromSeconds(Convert.ToDouble(segundos));
            // Duration() drops the sign, so hours and minutes come from the absolute value and the
            // sign is added once in front. The cast to int cuts the fraction of TotalHours.
            // Example: 3661 gives 01:01:01, and 360000 gives 100:00:00, since "00" only sets a
            // minimum of two digits.
            return (tempo < TimeSpan.Zero ? "-" : "") + ((int)tempo.Duration().TotalHours).ToString("00") + tempo.Duration().ToString(@"\:mm\:ss");
        }
    }
}
