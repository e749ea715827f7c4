/*
 * Manages funcionarios, which are stored as Usuario entities. It covers lookups by id or CPF,
 * filtered lists, a DataSet export, an autocomplete string, status toggling, insert/update and
 * carga horaria reads. The read methods pass their filters straight to FuncionarioRepositorio and
 * wrap either the result or the logged exception in a Retorno. InsertUpdateFuncionario is the only
 * method with its own rules. It normalizes the CPF, rejects duplicates within the same company
 * through ValidaDuplicidade, then either edits the loaded entity in the caller's Context or builds
 * a new one with InsertEntidade and saves it.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Sports;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using BelreVik.Usuarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class FuncionarioBusiness : BaseBusiness<UsuarioDTO>
    {

        private readonly FuncionarioRepositorio _funcionarioRepositorio;

        public FuncionarioBusiness()
        {
            _funcionarioRepositorio = new FuncionarioRepositorio();
        }


        /// <summary>
        /// caminhoImagem goes only to the repository. IdUsuario is used for error logging and for
        /// the translated failure message, with company 0.
        /// </summary>
        public Retorno<FuncionarioDTO> SelectFuncionarioPorId(int Id, int IdUsuario, string caminhoImagem)
        {
            Retorno<FuncionarioDTO> retorno = new Retorno<FuncionarioDTO>();

            try
            {
                FuncionarioDTO Funcionario = _funcionarioRepositorio.SelectFuncionarioPorId(Id, caminhoImagem);
                retorno.Data = Mapper.DynamicMap<FuncionarioDTO>(Funcionario);

            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtOcorreuErroRetornarFuncionario");
            }
            return retorno;
        }

        public Retorno<FuncionarioDTO> SelectFuncionarioPorCPF(string CPF, int IdUsuario)
        {
            Retorno<FuncionarioDTO> retorno = new Retorno<FuncionarioDTO>();

            try
            {
                // The CPF is passed as received. Unlike the save path, dots and hyphens are not
                // removed before the lookup.
                Usuario Funcionario = _funcionarioRepositorio.SelectFuncionarioPorCPF(CPF);
                retorno.Data = Mapper.DynamicMap<FuncionarioDTO>(Funcionario);

            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtOcorreuErroRetornarFuncionario");
            }
            return retorno;
        }

        /// <summary>
        /// Id is the funcionario's Usuario id. Success and failure messages are translated for user
        /// 0 and company 0, and the exception is logged with no user id.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _funcionarioRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtStatusFuncionarioAlteradoSucesso");
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErroAlterarStatusFuncionario");
            }
            return retorno;
        }

        public Retorno<List<FuncionarioDTO>> SelectFuncionario(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente, string caminhoImagem)
        {
            Retorno<List<FuncionarioDTO>> retorno = new Retorno<List<FuncionarioDTO>>();

            try
            {
                // The repository returns FuncionarioDTO objects directly, so no mapping step is
                // applied here. The filter arrays are passed through unchanged.
                retorno.Data = _funcionarioRepositorio.SelectFuncionario(IdUsuario, IdEmpresa, CampoBusca, IdCargo, Ativo, IdCliente, caminhoImagem);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErroRetornarListaFuncionario");
            }

            return retorno;
        }

        public Retorno<DataSet> SelectFuncionarioExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Uses the same filters as SelectFuncionario but without caminhoImagem, and
                // returns a DataSet instead of DTOs.
                retorno.Data = _funcionarioRepositorio.SelectFuncionarioExtrair(IdUsuario, IdEmpresa, CampoBusca, IdCargo, Ativo, IdCliente);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErroRetornarListaFuncionario");
            }

            return retorno;
        }

        public Retorno<string> SelectFuncionarioAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                retorno.Data = _funcionarioRepositorio.SelectFuncionarioAutoComplete(IdUsuario, IdEmpresa, IdCliente);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErroRetornarListaFuncionario");
            }

            return retorno;
        }

        public Retorno<int> InsertUpdateFuncionario(Context contexto, UsuarioDTO funcionario)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // The entity is loaded before the duplicate check so that the update branch can
                // change it and persist it with contexto.SaveChanges. It is null when Id is 0 or
                // when no Usuario has that Id.
                Usuario entidade = contexto.Usuarios.FirstOrDefault(f => f.Id == funcionario.Id);

                // The CPF is compared without dots and hyphens, matching how it is stored; for
                // example, 111.222.333-44 becomes 11122233344. A null CPF throws here and ends in
                // the txtErroIncluirFuncionario message.
                if (ValidaDuplicidade(funcionario.CPF.Replace(".", "").Replace("-", ""), funcionario.IdEmpresa, funcionario.Id))
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(funcionario.Id, funcionario.IdEmpresa.GetValueOrDefault(), "txtFuncionarioExiste");
                    return retorno;
                }

                // An Id greater than 0 means update. Only Codigo, Nome, Descricao, CPF and
                // DataAtualizacao change; Login, Senha and IdEmpresa keep their stored values, and
                // Data stays unset. If entidade is null, the first assignment throws and the catch
                // reports the error.
                if (funcionario.Id > 0)
                {
                    entidade.Codigo = funcionario.Codigo;
                    entidade.Nome = funcionario.Nome;
                    entidade.Descricao = funcionario.Descricao;
                    entidade.CPF = funcionario.CPF.Replace(".", "").Replace("-", "");
                    entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(funcionario.Id, funcionario.IdEmpresa.GetValueOrDefault(), "txtFuncionarioAlteradoSucesso");
                }
                else
                {
                    // On the insert path, the new entity is saved through the same Context and its
                    // Id is returned in Data.
                    Usuario funcionarioEntidade = _funcionarioRepositorio.Save(contexto, InsertEntidade(funcionario));
                    retorno.Data = funcionarioEntidade.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(funcionario.Id, funcionario.IdEmpresa.GetValueOrDefault(), "txtFuncionarioIncluidoSucesso");
                }
            }
            catch (Exception ex)
            {
                // The exception is not logged here. Every failure, including a missing entity on
                // update, yields Sucesso = false with this message.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(funcionario.Id, funcionario.IdEmpresa.GetValueOrDefault(), "txtErroIncluirFuncionario");
            }
            return retorno;
        }

        /// <summary>
        /// Builds a new active Usuario from the DTO and stores the CPF without dots and hyphens. It
        /// also copies Login, Senha and IdEmpresa, which the update path never touches.
        /// </summary>
        private Usuario InsertEntidade(UsuarioDTO Funcionario)
        {
            Usuario funcionario = new Usuario()
            {
                Codigo = Funcionario.Codigo,
                Nome = Funcionario.Nome,
                Descricao = Funcionario.Descricao,
                CPF = Funcionario.CPF.Replace(".", "").Replace("-", ""),
                Login = Funcionario.Login,
                Senha = Funcionario.Senha,
                IdEmpresa = Funcionario.IdEmpresa,
            };

            funcionario.Ativo = true;
            // The pt-br provider does not change the DateTime value, so this is the local current
            // time.
            funcionario.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return funcionario;
        }

        /// <summary>
        /// Returns true when another Usuario in the same company already has this CPF. It opens its
        /// own Context, separate from the caller's, and loads every match into memory. When id is
        /// not 0, it drops the record being edited. For example, updating id 7 whose CPF belongs
        /// only to id 7 leaves an empty list and returns false, while inserting with id 0 and that
        /// same CPF returns true.
        /// </summary>
        private bool ValidaDuplicidade(string cpf, int? idEmpresa, int id)
        {
            bool result = false;

            using (Context contexto = new Context())
            {
                List<Usuario> lsCPF = contexto.Usuarios.Where(f => f.CPF == cpf && f.IdEmpresa == idEmpresa).ToList();
                if (id != 0)
                {
                    lsCPF = lsCPF.Where(w => w.Id != id).ToList();
                }

                if (lsCPF.Count() > 0)
                {
                    result = true;
                }
            }

            return result;
        }

        public Retorno<UsuarioCargaHorariaDTO> SelectFuncionarioCargaHorariaPorId(int Id, int IdUsuario)
        {
            Retorno<UsuarioCargaHorariaDTO> retorno = new Retorno<UsuarioCargaHorariaDTO>();

            try
            {
                UsuarioCargaHoraria cargaHoraria = _funcionarioRepositorio.SelectFuncionarioCargaHorariaPorId(Id);
                retorno.Data = Mapper.DynamicMap<UsuarioCargaHorariaDTO>(cargaHoraria);
                // DiaSemana holds a single day, which is wrapped into a one-element array to fill
                // IdDiaSemana; for example, 3 becomes [3]. If Data were null, this line would
                // throw and the error would be reported as txtErroRetornarCargaHoraria.
                retorno.Data.IdDiaSemana = new int[] { retorno.Data.DiaSemana };
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtErroRetornarCargaHoraria");
            }

            return retorno;
        }

        public Retorno<List<UsuarioCargaHorariaDTO>> SelectFuncionarioCargaHorariaPorUsuario(int Id, int IdUsuario)
        {
            Retorno<List<UsuarioCargaHorariaDTO>> retorno = new Retorno<List<UsuarioCargaHorariaDTO>>();

            try
            {
                // The repository returns the DTO list directly. Id is the funcionario's id, and
                // IdUsuario only serves logging and the error message.
                retorno.Data = _funcionarioRepositorio.SelectFuncionarioCargaHorariaPorUsuario(Id);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtErroRetornarCargaHoraria");
            }
            return retorno;
        }

    }
}
