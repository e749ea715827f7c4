/*
 * Writes events to and removes them from a user's Google Calendar through a service account. Each
 * public method reads the key file named by the ChaveAgendaGoogle app setting, builds a fresh
 * credential and CalendarService, then issues an insert; when that insert throws, it falls back to
 * an update or a delete of the same event id. Both methods report the result as a bool rather than
 * throwing.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Json;
using Google.Apis.Services;
using MibeTec.Global;
using QualeMex.Integracao.GoogleAgenda;
using ZenraVel.Retornos;
using System;
using System.IO;

namespace MibeTec.Integracao.GoogleAgenda
{
    public class GoogleAgendaBusiness
    {
        protected CalendarService Service;
        /// <summary>
        /// Resolved once per instance against the application base directory; a missing setting
        /// makes Path.Combine throw while the object is being constructed.
        /// </summary>
        string jsonFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["ChaveAgendaGoogle"]);
        public GoogleAgendaBusiness()
        { }

        /// <summary>
        /// Insere um evento na agenda do Google
        /// </summary>
        /// <param name="agenda"></param>
        /// <returns></returns>
        public bool InsereAgendaGoogleAPI(GoogleAgendaDTO agenda)
        {
            var scopes = new string[] { CalendarService.Scope.Calendar };
            ServiceAccountCredential _credential;
            // The key file is reopened on every call, and FileMode.Open throws if it is absent
            // before any calendar request is made.
            using (var stream = new FileStream(jsonFile, FileMode.Open, FileAccess.Read))
            {
                var jsonCredentialParameters = NewtonsoftJsonSerializer.Instance.Deserialize<JsonCredentialParameters>(stream);
                var credInitializer = new ServiceAccountCredential.Initializer(jsonCredentialParameters.ClientEmail)
                {
                    Scopes = scopes
                };
                _credential = new ServiceAccountCredential(credInitializer.FromPrivateKey(jsonCredentialParameters.PrivateKey));
            }

            // Create the service.
            CalendarService service = new CalendarService(new BaseClientService.Initializer() { HttpClientInitializer = _credential, ApplicationName = "Calendar API Sample" });

            Google.Apis.Calendar.v3.Data.Event _event = new Google.Apis.Calendar.v3.Data.Event();
            // The event id comes from the agenda id, so the insert and the fallback update below
            // address the same calendar entry.
            _event.Id = agenda.IdUsuarioClienteAgenda;
            _event.Summary = agenda.Descricao;

            // Start and End are both 08:00 on the day of Data in the São Paulo zone, giving a
            // zero-length event; a Data at 17:30 still yields 08:00 to 08:00 that day. Data must
            // have a value, otherwise .Value throws.
            _event.Start = new Google.Apis.Calendar.v3.Data.EventDateTime()
            {
                DateTime = new DateTime(agenda.Data.Value.Year, agenda.Data.Value.Month, agenda.Data.Value.Day, 8, 0, 0),
                TimeZone = "America/Sao_Paulo",
            };
            _event.End = new Google.Apis.Calendar.v3.Data.EventDateTime()
            {
                DateTime = new DateTime(agenda.Data.Value.Year, agenda.Data.Value.Month, agenda.Data.Value.Day, 8, 0, 0),
                TimeZone = "America/Sao_Paulo",
            };

            // The agenda email is passed as the calendar id for both the insert and the update.
            var request = service.Events.Insert(_event, agenda.Email);
            try
            {
                request.Execute();
            }
            catch (Exception ex)
            {
                // IdUsuarioClienteAgenda must be numeric text here; otherwise Convert.ToInt32
                // throws from inside the catch and escapes the method instead of returning false.
                var buscaUsuario = new AgendaBusiness().SelectUsuarioPorUsuarioClienteAgenda(Convert.ToInt32(agenda.IdUsuarioClienteAgenda));
                if (buscaUsuario.Sucesso)
                {
                    new MibeTec.Erros.ErroBusiness().IncluirErro(buscaUsuario.Data, ex.StackTrace, ex.Message);
                }

                try
                {                    
                    // A failed insert is retried as an update of the same event id; true is
                    // returned only if this update succeeds, and its failure is logged too and
                    // turns into false.
                    var requestUpdate = service.Events.Update(_event, agenda.Email, _event.Id);
                    requestUpdate.Execute();

                    return true;
                }
                catch (Exception e)
                {
                    if (buscaUsuario.Sucesso)
                    {
                        new MibeTec.Erros.ErroBusiness().IncluirErro(buscaUsuario.Data, e.StackTrace, e.Message);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deleta um evento da agenda do Google
        /// </summary>
        /// <param name="agenda"></param>
        /// <returns></returns>
        public bool DeletaAgendaGoogleAPI(GoogleAgendaDTO agenda)
        {
            var scopes = new string[] { CalendarService.Scope.Calendar };
            ServiceAccountCredential _credential;
            using (var stream = new FileStream(jsonFile, FileMode.Open, FileAccess.Read))
            {
                var jsonCredentialParameters = NewtonsoftJsonSerializer.Instance.Deserialize<JsonCredentialParameters>(stream);
                var credInitializer = new ServiceAccountCredential.Initializer(jsonCredentialParameters.ClientEmail)
                {
                    Scopes = scopes
                };
                _credential = new ServiceAccountCredential(credInitializer.FromPrivateKey(jsonCredentialParameters.PrivateKey));
            }

            // Create the service.
            CalendarService service = new CalendarService(new BaseClientService.Initializer() { HttpClientInitializer = _credential, ApplicationName = "Calendar API Sample" });
            var event2 = new Google.Apis.Calendar.v3.Data.Event();

            event2.Id = agenda.IdUsuarioClienteAgenda;
            // Deletion goes through an insert of an empty event with the same id; only when that
            // insert throws is the delete issued, and a delete failure returns false.
            var request = service.Events.Insert(event2, agenda.Email);
            try
            {
                request.Execute();
            }
            catch (Exception)
            {
                try
                {
                    service.Events.Delete(agenda.Email, event2.Id).Execute();
                    return true;
                }
                catch (Exception doisex)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
