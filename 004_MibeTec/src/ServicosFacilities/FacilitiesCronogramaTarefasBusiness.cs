/*
 * Business layer for scheduled facilities tasks. It wraps repository reads and status changes in
 * Retorno results, and writes tasks through a caller-supplied Context so that new rows and edits
 * to tracked entities share one unit of work. Saving a task also keeps a task-to-form link row in
 * step with the DTO's IdFormulario, creating the link when none matches and retargeting it
 * otherwise. Transfer copies a task into the target user's schedule, creating that schedule first
 * when the user has none, and then deactivates the source task. Each public method catches
 * exceptions and reports Sucesso false with a fixed Portuguese message instead of rethrowing.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.ServicosFacilities
{
    /// <summary>
    /// The methods here take or return the task DTO and map it onto the FacilitiesCronogramaTarefas
    /// entity.
    /// </summary>
    public class FacilitiesCronogramaTarefasBusiness : BaseBusiness<FacilitiesCronogramaTarefasDTO>
    {
        /// <summary>
        /// Used for reads, activation changes, the per-user schedule lookup during a transfer, and
        /// Save of new task entities.
        /// </summary>
        private readonly FacilitiesCronogramaTarefasRepositorio _FacilitiesCronogramaTarefasRepositorio;
        /// <summary>
        /// Used only to Save new task-to-form link rows; existing links are edited directly through
        /// the context.
        /// </summary>
        private readonly FacilitiesCronogramaTarefaFormularioRepositorio _facilitiesCronogramaTarefaFormularioRepositorio;
        /// <summary>
        /// Each business instance builds its own repositories, so there is no injection point for
        /// substituting them.
        /// </summary>
        public FacilitiesCronogramaTarefasBusiness()
        {
            _FacilitiesCronogramaTarefasRepositorio = new FacilitiesCronogramaTarefasRepositorio();
            _facilitiesCronogramaTarefaFormularioRepositorio = new FacilitiesCronogramaTarefaFormularioRepositorio();
        }
        public Retorno<FacilitiesCronogramaTarefasDTO> SelectFacilitiesCronogramaTarefasPorId(int Id)
        {
            Retorno<FacilitiesCronogramaTarefasDTO> retorno = new Retorno<FacilitiesCronogramaTarefasDTO>();

            try
            {
                // The repository's DTO is returned as is; on an exception Data keeps its default,
                // the failure message is set and nothing is logged.
                retorno.Data = _FacilitiesCronogramaTarefasRepositorio.SelectFacilitiesCronogramaTarefasPorId(Id);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a FacilitiesCronograma!";
            }

            return retorno;
        }
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The status change is left entirely to the repository; unlike the other methods,
                // a failure here is recorded through ErroBusiness with stack trace and message
                // before the generic message is returned.
                _FacilitiesCronogramaTarefasRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status do FacilitiesCronogramaTarefas foi alterado com sucesso";
            }
            catch (Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do FacilitiesCronogramaTarefas!";
            }

            return retorno;
        }
        /// <summary>
        /// An Id greater than zero means an update of an existing task, otherwise an insert. The
        /// context must come from the caller, because the task is loaded from it, edited in place
        /// and persisted with its SaveChanges.
        /// </summary>
        public Retorno<int> InsertUpdateFacilitiesCronogramaTarefas(Context contexto, FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // This also runs for inserts, where the result is unused. On the update path, if
                // no task has that Id the result is null, the first assignment throws, and the
                // catch returns the inclusion failure message.
                var dadosCronogramaTarefas = contexto.FacilitiesCronogramaTarefass.FirstOrDefault(f => f.Id == FacilitiesCronogramaTarefas.Id);

                if (FacilitiesCronogramaTarefas.Id > 0)
                {
                    dadosCronogramaTarefas.Id = FacilitiesCronogramaTarefas.Id;
                    dadosCronogramaTarefas.QRCode = FacilitiesCronogramaTarefas.QRCode;
                    dadosCronogramaTarefas.Descricao = FacilitiesCronogramaTarefas.Descricao;
                    dadosCronogramaTarefas.Periodo = FacilitiesCronogramaTarefas.Periodo;
                    dadosCronogramaTarefas.Tipo = FacilitiesCronogramaTarefas.Tipo;
                    dadosCronogramaTarefas.Horario = FacilitiesCronogramaTarefas.Horario;
                    dadosCronogramaTarefas.Metragem = Convert.ToDecimal(FacilitiesCronogramaTarefas.Metragem);
                    dadosCronogramaTarefas.TempoMedio = FacilitiesCronogramaTarefas.TempoMedio;
                    dadosCronogramaTarefas.IdTipoDiaSemana = FacilitiesCronogramaTarefas.IdTipoDiaSemana;
                    dadosCronogramaTarefas.IdAmbienteLocalizacaoFacilities = FacilitiesCronogramaTarefas.IdAmbienteLocalizacaoFacilities;

                    // A null or empty Arquivo keeps the stored image, so an edit without a new
                    // upload does not clear it.
                    if (!string.IsNullOrEmpty(FacilitiesCronogramaTarefas.Arquivo))
                    {
                        dadosCronogramaTarefas.Imagem = FacilitiesCronogramaTarefas.Arquivo;
                    }

                    // Converting a DateTime with a culture provider returns the same value, so
                    // this stores the server's local current time.
                    dadosCronogramaTarefas.DataAtualizacao = System.Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br"));//Preencha a data de atualização

                    // Task changes are committed before the form link is handled, so a failure
                    // while handling the link still leaves the task edit saved.
                    contexto.SaveChanges();

                    // Looks for the task's active link whatever form it points to; if several are
                    // active, only the first match is used.
                    FacilitiesCronogramaTarefaFormulario formulario = contexto.FacilitiesCronogramaTarefaFormularios.FirstOrDefault(f => f.IdFacilitiesCronogramaTarefa == FacilitiesCronogramaTarefas.Id && f.Ativo == true);
                    if (formulario == null)
                    {
                        // Without an active link a new one is created, and Data briefly holds the
                        // link row's Id.
                        FacilitiesCronogramaTarefaFormulario entidFacilitiesFonteEnergia = _facilitiesCronogramaTarefaFormularioRepositorio.Save(contexto, InsertEntidadeFacilitiesCronogramaTarefaFormulario(FacilitiesCronogramaTarefas.Id, FacilitiesCronogramaTarefas.IdFormulario));
                        retorno.Data = entidFacilitiesFonteEnergia.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Cronograma incluído com sucesso!";
                    }
                    else
                    {
                        // An existing active link is retargeted to the requested form rather than
                        // replaced, so its DataInclusao is kept.
                        formulario.IdFormulario = FacilitiesCronogramaTarefas.IdFormulario;
                        formulario.DataAtualizacao = System.Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br"));//Preencha a data de atualização
                        contexto.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Data = FacilitiesCronogramaTarefas.Id;
                        retorno.Mensagem = "Cronograma alterado com sucesso!";
                    }

                    // These assignments run after either branch, so the update path returns the
                    // task Id and the altered message even when a link was just created above.
                    retorno.Sucesso = true;
                    retorno.Data = FacilitiesCronogramaTarefas.Id;
                    retorno.Mensagem = "Cronograma alterado com sucesso!";
                }
                else
                {
                    // InsertEntidade builds a new active entity, and the returned Id is read from
                    // the entity Save hands back.
                    var entidFacilitiesFonteEnergia = _FacilitiesCronogramaTarefasRepositorio.Save(contexto, InsertEntidade(FacilitiesCronogramaTarefas));

                    retorno.Data = entidFacilitiesFonteEnergia.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Cronograma incluído com sucesso!";


                    var id = retorno.Data;

                    // Unlike the update path, this lookup also matches the form Id and ignores
                    // Ativo.
                    FacilitiesCronogramaTarefaFormulario formulario = contexto.FacilitiesCronogramaTarefaFormularios.FirstOrDefault(f => f.IdFacilitiesCronogramaTarefa == id && f.IdFormulario == FacilitiesCronogramaTarefas.IdFormulario);

                    if (formulario != null)
                    {
                        formulario.IdFormulario = FacilitiesCronogramaTarefas.IdFormulario;
                        formulario.DataAtualizacao = System.Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br"));//Preencha a data de atualização
                        contexto.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Data = FacilitiesCronogramaTarefas.Id;
                        retorno.Mensagem = "Cronograma alterado com sucesso!";
                    }
                    else
                    {
                        // When no link exists for this task and form, a new active link joins the
                        // new task to the requested form.
                        FacilitiesCronogramaTarefaFormulario entidFacilitiesFonteEnergia2 = _facilitiesCronogramaTarefaFormularioRepositorio.Save(contexto, InsertEntidadeFacilitiesCronogramaTarefaFormulario(id, FacilitiesCronogramaTarefas.IdFormulario));
                        // On this path the caller receives the new task Id.
                        retorno.Data = id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Cronograma incluído com sucesso!";
                        
                    }

                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o cronograma!";
            }

            return retorno;
        }

        /// <summary>
        /// Moves a task to another user's schedule by inserting a copy and deactivating the source.
        /// The DTO supplies the target IdUsuario, the source IdFacilitiesCronograma and the fields
        /// not copied from the stored row, and it is modified in place, including its Id.
        /// </summary>
        public Retorno<int> TransferirFacilitiesCronogramaTarefas(Context contexto, FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // If the Id is positive but not found, this is null and the first read of its
                // fields throws, ending in the catch message.
                var dadosCronogramaTarefas = contexto.FacilitiesCronogramaTarefass.FirstOrDefault(f => f.Id == FacilitiesCronogramaTarefas.Id);

                if (FacilitiesCronogramaTarefas.Id > 0)
                {
                    // Finds the schedule owned by the target user; null means that user has none
                    // yet.
                    FacilitiesCronogramaDTO cronograma = this._FacilitiesCronogramaTarefasRepositorio.SelectFacilitiesCronogramaPorIdUsuario(Convert.ToInt32(FacilitiesCronogramaTarefas.IdUsuario));

                    // se não existir cronograma cria

                    if (cronograma == null)
                    {
                        // The new schedule takes client and company from the task's current
                        // schedule, gets an empty name, and only its Id is kept afterwards.
                        FacilitiesCronogramaDTO cronogramaDadosResposavel = new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaPorId(FacilitiesCronogramaTarefas.IdFacilitiesCronograma).Data;
                        FacilitiesCronogramaDTO dadosCronograma = new FacilitiesCronogramaDTO();
                        dadosCronograma.Nome = "";
                        dadosCronograma.IdCliente = cronogramaDadosResposavel.IdCliente;
                        dadosCronograma.IdUsuario = Convert.ToInt32(FacilitiesCronogramaTarefas.IdUsuario);
                        dadosCronograma.IdEmpresa = cronogramaDadosResposavel.IdEmpresa;

                        // Saved through the same context as the task copy that follows.
                        int idCronograma = new FacilitiesCronogramaBusiness().InsertUpdateFacilitiesCronograma(contexto, dadosCronograma).Data;

                        cronograma = new FacilitiesCronogramaDTO();
                        cronograma.Id = idCronograma;
                    }

                    // Resetting Id makes the copy a new row. QRCode, Descricao, Metragem and
                    // TempoMedio come from the stored task, while Periodo, Tipo, Horario,
                    // IdTipoDiaSemana and Arquivo keep the values the caller sent.
                    FacilitiesCronogramaTarefas.Id = 0;
                    FacilitiesCronogramaTarefas.QRCode = dadosCronogramaTarefas.QRCode;
                    FacilitiesCronogramaTarefas.Descricao = dadosCronogramaTarefas.Descricao;
                    FacilitiesCronogramaTarefas.Metragem = dadosCronogramaTarefas.Metragem;
                    FacilitiesCronogramaTarefas.TempoMedio = dadosCronogramaTarefas.TempoMedio;
                    FacilitiesCronogramaTarefas.IdFacilitiesCronograma = cronograma.Id;

                    // A stored location is copied; otherwise the DTO's own value stays, and
                    // InsertEntidade turns 0 into null.
                    if (dadosCronogramaTarefas.IdAmbienteLocalizacaoFacilities.HasValue)
                    {
                        FacilitiesCronogramaTarefas.IdAmbienteLocalizacaoFacilities = dadosCronogramaTarefas.IdAmbienteLocalizacaoFacilities.Value;
                    }

                    var entidFacilitiesFonteEnergia = _FacilitiesCronogramaTarefasRepositorio.Save(contexto, InsertEntidade(FacilitiesCronogramaTarefas));

                    // The original task is deactivated and saved only after its copy exists.
                    dadosCronogramaTarefas.Ativo = false;
                    dadosCronogramaTarefas.DataAtualizacao = System.Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br"));//Preencha a data de atualização

                    contexto.SaveChanges();

                    retorno.Data = entidFacilitiesFonteEnergia.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Tarefa transferida com sucesso!";

                }
                else
                {
                    // A zero or negative Id gives a failure result without touching the database.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao transferir a tarefa!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The catch here returns the same inclusion message as
                // InsertUpdateFacilitiesCronogramaTarefas.
                retorno.Mensagem = "Ocorreu um erro ao incluir o cronograma!";
            }

            return retorno;
        }

        /// <summary>
        /// Maps a DTO to a new active task entity stamped with DataInclusao; it sets neither Id nor
        /// DataAtualizacao and persists nothing. An IdAmbienteLocalizacaoFacilities of 0 is stored
        /// as null, so 0 becomes null while 12 stays 12.
        /// </summary>
        private FacilitiesCronogramaTarefas InsertEntidade(FacilitiesCronogramaTarefasDTO cronogramaTarefas)
        {
            var departamento = new FacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronogramaTarefas.IdFacilitiesCronograma,
                QRCode = cronogramaTarefas.QRCode,
                Descricao = cronogramaTarefas.Descricao,
                Periodo = cronogramaTarefas.Periodo,
                IdTipoDiaSemana = cronogramaTarefas.IdTipoDiaSemana,
                Metragem = Convert.ToDecimal(cronogramaTarefas.Metragem),
                Imagem = cronogramaTarefas.Arquivo,
                TempoMedio = cronogramaTarefas.TempoMedio,
                Tipo = cronogramaTarefas.Tipo,
                Horario = cronogramaTarefas.Horario,

                Ativo = true,
                IdAmbienteLocalizacaoFacilities = (cronogramaTarefas.IdAmbienteLocalizacaoFacilities != 0) ? (int?)cronogramaTarefas.IdAmbienteLocalizacaoFacilities : null,
                DataInclusao = System.Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")),
            };
            return departamento;


        }

        /// <summary>
        /// Builds a new active link between a task and a form, with only the inclusion time set;
        /// the caller saves it.
        /// </summary>
        private FacilitiesCronogramaTarefaFormulario InsertEntidadeFacilitiesCronogramaTarefaFormulario(int IdFacilitiesCronogramaTarefa, int IdFormulario)
        {
            var departamento = new FacilitiesCronogramaTarefaFormulario
            {

                IdFacilitiesCronogramaTarefa = IdFacilitiesCronogramaTarefa,
                IdFormulario = IdFormulario,

                Ativo = true,
                DataInclusao = System.Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")),
            };
            return departamento;
        }

        /// <summary>
        /// Passes the company, user, search text and schedule filters straight to the repository
        /// and returns its DataSet; on failure Data stays unset and a fixed message is returned.
        /// </summary>
        public Retorno<DataSet> SelectTarefasAtivas(int IdEmpresa, int IdUsuario, string CampoBusca, int idCronograma)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _FacilitiesCronogramaTarefasRepositorio.SelectTarefasAtivas(IdEmpresa, IdUsuario, CampoBusca, idCronograma);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar cliente!";
            }


            return retorno;
        }
    }
}
