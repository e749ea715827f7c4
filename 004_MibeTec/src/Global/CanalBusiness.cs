/*
 * Handles channel records: a filtered listing, an activation change by id, insertion, update, and
 * loading a single channel as a DTO. Every public method wraps its repository call in a try block
 * and reports the outcome through a Retorno, setting Sucesso to false with a Portuguese message
 * instead of letting the exception escape. Insertion runs on a context supplied by the caller, and
 * the entity is built by InsertEntidadeCanal, which sets the active flag and the timestamps
 * itself.
 */
using System;
using MibeTec.Base;
using QualeMex.Global;
using BelreVik.Global;
using ZenraVel.Retornos;
using System.Data;
using System.Globalization;

namespace MibeTec.Global
{
    public class CanalBusiness : BaseBusiness<CanalDTO>
    {
        private readonly CanalRepositorio _canalRepositorio;

        public CanalBusiness()
        {
            _canalRepositorio = new CanalRepositorio();
        }

        /// <summary>
        /// The company, status and search text go to the repository unchanged and its DataSet is
        /// returned as is. Any exception leaves Data unset and is replaced by a fixed message.
        /// </summary>
        public Retorno<DataSet> SelectCadastroCanal(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _canalRepositorio.SelectCadastroCanal(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Canal!";
            }

            return retorno;
        }

        public Retorno AtivarDesativarCanal(int idCanal)
        {
            var retorno = new Retorno();

            try
            {
                // Only the id is passed, so the repository decides which state the channel ends
                // in.
                _canalRepositorio.AtivarDesativarCanal(idCanal);

                retorno.Mensagem = "O Canal foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Canal!";
            }

            return retorno;
        }

        public Retorno<int> InsertCanalCadastro(SydeRo.Context context, CanalCadastroDTO Canal)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Saving on the caller's context lets the insert share that context's unit of
                // work. A null result from Save counts as a failure even though nothing was
                // thrown.
                var _Canal = _canalRepositorio.Save(context, InsertEntidadeCanal(Canal));

                if (_Canal != null)
                {
                    retorno.Data = _Canal.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Canal";
                }

            }
            catch (Exception exception)
            {
                retorno.Sucesso = false;
                // Unlike the other methods here, this one returns the raw exception message to the
                // caller.
                retorno.Mensagem = exception.Message;
            }

            return retorno;
        }

        public Retorno AlterarCanal(CanalCadastroDTO CanalDTO)
        {
            var retorno = new Retorno();

            try
            {
                _canalRepositorio.AlterarCanal(CanalDTO);
                retorno.Mensagem = "Canal alterado com sucesso!";

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Canal!";
            }

            return retorno;
        }

        private WellaNix.Global.Canal InsertEntidadeCanal(CanalCadastroDTO Canal)
        {
            var Canalentidade = new WellaNix.Global.Canal
            {
                Nome = Canal.Nome,
                Descricao = Canal.Descricao,
                IdEmpresa = Canal.IdEmpresa,
                Codigo = Canal.Codigo
            };

            Canalentidade.Ativo = true;
            // The value is already a DateTime, so the pt-br format provider does not change it and
            // the local clock time is stored.
            Canalentidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Canalentidade.DataAtualizacao = null;

            return Canalentidade;
        }

        public Retorno<CanalCadastroDTO> SelectCanal(int IdCanal)
        {
            var retorno = new Retorno<CanalCadastroDTO>();
            var _context = new SydeRo.Context();

            try
            {
                var retornoEntidade = _canalRepositorio.SelectCanal(IdCanal);

                // DynamicMap copies properties by matching names. A failure in either loading or
                // mapping is reported as no channel found.
                retorno.Data = AutoMapper.Mapper.DynamicMap<CanalCadastroDTO>(retornoEntidade);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Canal encontrado!";
            }

            return retorno;
        }
    }
}
