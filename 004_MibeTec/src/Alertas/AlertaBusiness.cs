/*
 * Wraps the alert repository in business operations that turn results and exceptions into Retorno
 * objects, so callers check Sucesso and Mensagem instead of catching. Reads and toggles go
 * straight to the repository. Insert and update take a Context from the caller, so
 * ProcessoCadastroAlerta can group them with the relationship writes in one transaction. Before
 * inserting, a duplicate check looks for an alert with the same company and description. The DTO
 * is then turned into a new active entity stamped with the current time.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Alertas;
using QualeMex.Base;
using WellaNix.Alertas;
using ZenraVel.Retornos;
using BelreVik.Alertas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MibeTec.Alertas
{
    public class AlertaBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Repository created once in the constructor and shared by every method of the instance.
        /// </summary>
        private readonly AlertaRepositorio _alertaRepositorio;

        public AlertaBusiness()
        {
            _alertaRepositorio = new AlertaRepositorio();
        }

        //Ativar e desativar o alerta
        public Retorno AtivarDesativarAlerta(int idAlerta)
        {
            // Success paths leave Sucesso as constructed and only set a message; every catch block
            // in this class sets Sucesso to false.
            Retorno retorno = new Retorno();

            try
            {
                _alertaRepositorio.AtivarDesativarAlerta(idAlerta);
                retorno.Mensagem = "O alerta foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                // Only this method also logs the failure through ErroBusiness, passing the alert
                // id, stack trace and message; the other methods report the error only in the
                // Retorno.
                new Erros.ErroBusiness().IncluirErro(idAlerta, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o alerta!";
            }


            return retorno;
        }


        //Retorna todos os alertas
        public Retorno<DataSet> SelectCadastroAlerta(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The DataSet is passed through as the repository builds it; an exception leaves
                // Data unset.
                retorno.Data = _alertaRepositorio.SelectCadastroAlerta(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar alerta!";
            }

            return retorno;
        }

        //Inserir alerta
        public Retorno<int> InsertAlertaCadastro(SydeRo.Context context, AlertaCadastroDTO Alerta)
        {
            var _retono = new Retorno<int>();

            try
            {
                // The alert is saved through the caller's context, so it only becomes permanent
                // when that caller's transaction commits.
                //Checar valor duplicado
                if (ValidaDuplicidade(Alerta.IdEmpresa, Alerta.Descricao))
                {
                    // A duplicate means the same company already has an alert with exactly the
                    // same Descricao; the same description under another company, or a different
                    // Titulo, does not block the insert.
                    _retono.Sucesso = false;
                    _retono.Mensagem = "O alerta digitado já existe e não poderá ser cadastrada novamente!";
                    return _retono;
                }

                // The DTO becomes a new entity saved through the caller's context; a null result
                // from Save is reported as a failure, otherwise its Id goes back in Data for the
                // relationship inserts.
                var Entidade = _alertaRepositorio.Save(context, InsertEntidadeAlerta(Alerta));

                if (Entidade != null)
                {
                    _retono.Data = Entidade.Id;
                }
                else
                {
                    _retono.Sucesso = false;
                    _retono.Mensagem = "Erro ao salvar alerta";
                }
            }
            catch (Exception ex)
            {
                _retono.Sucesso = false;
                // Unlike the other methods, the raw exception message is returned to the caller.
                _retono.Mensagem = ex.Message;
            }

            return _retono;
        }

        //Alterar alerta
        public Retorno AlterarAlerta(Context context, AlertaCadastroDTO AlertaDTO)
        {

            Retorno retorno = new Retorno();
            try
            {
                // Runs on the caller's context, so the change is kept or discarded with the rest
                // of the caller's transaction.
                _alertaRepositorio.AlterarAlerta(context, AlertaDTO);
                retorno.Mensagem = "Alerta alterado com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar alerta!";
            }

            return retorno;
        }

        //Entidade do alerta
        private Alerta InsertEntidadeAlerta(AlertaCadastroDTO Alerta)
        {
            var alerta = new Alerta()
            {
                Titulo = Alerta.Titulo,
                Descricao = Alerta.Descricao,
                IdTipoAlerta = Alerta.IdTipoAlerta,
                IdTipoRegraAlerta = Alerta.IdTipoRegraAlerta,
                PreAlarme = Alerta.PreAlarme,
                IdEmpresa = Alerta.IdEmpresa,
            };

            // New alerts always start active, and DataInclusao records the local time at creation.
            alerta.Ativo = true;
            alerta.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return alerta;
        }

        //Validar duplicidade
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            bool valida = false;
            // The lookup uses its own short-lived Context, separate from the one the insert is
            // saved through.
            using (var context = new Context())
            {
                if (context.Alertas.FirstOrDefault(x => x.IdEmpresa == idEmpresa && x.Descricao == descricao) != null)
                {
                    valida = true;
                }
            }

            return valida;
        }

        //Selecionar alerta pelo ID
        public Retorno<AlertaCadastroDTO> SelectAlerta(int IdAlerta)
        {

            Retorno<AlertaCadastroDTO> retorno = new Retorno<AlertaCadastroDTO>();
            Context _context = new Context();

            try
            {
                var alerta = _alertaRepositorio.SelectAlerta(IdAlerta);
                // The repository result is mapped to the DTO with AutoMapper's DynamicMap; an
                // exception from either the lookup or the mapping is reported with the not-found
                // message.
                retorno.Data = AutoMapper.Mapper.DynamicMap<AlertaCadastroDTO>(alerta);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum alerta encontrado!";
            }

            return retorno;

        }
        //Selecionar alertas da empresa para o usuário (mobile)
        public Retorno<List<AlertaDTO>> SelectAlertaApp(int IdEmpresa, int IdUsuario)
        {

            Retorno<List<AlertaDTO>> retorno = new Retorno<List<AlertaDTO>>();
            Context _context = new Context();

            try
            {
                // The list comes back as the repository builds it for the given company and user;
                // any exception yields the not-found message with Sucesso false.
                retorno.Data = _alertaRepositorio.SelectAlertaApp(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum alerta encontrado!";
            }

            return retorno;

        }
    }
}
