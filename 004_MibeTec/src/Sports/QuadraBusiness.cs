/*
 * Serves court records to callers, wrapping each result in a Retorno that carries data, a success
 * flag and a translated message. Read methods query QuadraRepositorio and map the rows to DTOs
 * with AutoMapper. Saving checks for a duplicate name within the same client first, then updates
 * through the caller's Context or inserts through the repository. Almost every method turns an
 * exception into Sucesso = false plus the translated "txtOcorreuErro" term, and most also log it
 * through ErroBusiness, so callers get a result rather than a thrown error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix;
using WellaNix.Sports;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;

namespace MibeTec.Sports
{
    public class QuadraBusiness : Base.BaseBusiness<QuadraDTO>
    {
        /// <summary>
        /// Created once per business instance in the constructor and used by every public method
        /// except the duplicate check and the update path, which work on Context objects directly.
        /// </summary>
        private readonly QuadraRepositorio _quadraRepositorio;
        public QuadraBusiness()
        {
            _quadraRepositorio = new QuadraRepositorio();
        }
        #region Select

        public Retorno<QuadraDTO> SelectQuadraPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var Ret = new Retorno<QuadraDTO>();
            try
            {
                var quadra = _quadraRepositorio.SelectQuadraPorId(Id);
                // Data is set before the image query runs, so if that second query fails the
                // caller receives Sucesso false with a partly filled DTO that has no image list.
                Ret.Data = Mapper.DynamicMap<QuadraDTO>(quadra);

                var listaQuadraImagem = _quadraRepositorio.SelectQuadraImagemPorIdQuadra(Id);
                // The images come from a separate query keyed by the same court Id and are
                // attached to the DTO built from the first query.
                Ret.Data.ListaQuadraImagem = Mapper.DynamicMap<List<QuadraImagemDTO>>(listaQuadraImagem);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }

        public Retorno<List<QuadraDTO>> SelectQuadraPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            var Ret = new Retorno<List<QuadraDTO>>();
            try
            {
                var List = _quadraRepositorio.SelectQuadraPorEmpresa(IdEmpresa);
                Ret.Data = Mapper.DynamicMap<List<QuadraDTO>>(List);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }

        public Retorno<List<QuadraDTO>> SelectQuadraPorClienteEmpresa(int IdEmpresa, int IdUsuario, int[] IdCliente)
        {
            var Ret = new Retorno<List<QuadraDTO>>();
            try
            {
                var List = _quadraRepositorio.SelectQuadraPorClienteEmpresa(IdEmpresa, IdCliente);
                // Sorting by Id makes each court's colour depend on its rank among the returned
                // courts, not on repository order. For example, ids 12, 5 and 9 become 5, 9 and
                // 12, and take the first, second and third colours.
                Ret.Data = Mapper.DynamicMap<List<QuadraDTO>>(List).OrderBy(o=>o.Id).ToList();

                // A 1-based position counter that picks the colour for each court in sorted order.
                int cont = 1;

                foreach (var item in Ret.Data)
                {
                    string Cor = "";

                    // Only positions 1 to 10 have a colour. From the eleventh court on, the
                    // default branch leaves Cor as an empty string.
                    switch (cont)
                    {
                        case 1:
                            Cor = "#4680ff";
                            break;
                        case 2:
                            Cor = "#FC6180";
                            break;
                        case 3:
                            Cor = "#FFB64D";
                            break;
                        case 4:
                            Cor = "#ab7967";
                            break;
                        case 5:
                            Cor = "#ff9242";
                            break;
                        case 6:
                            Cor = "#39ADB5";
                            break;
                        case 7:
                            Cor = "#7C4DFF";
                            break;
                        case 8:
                            Cor = "#ff9242";
                            break;
                        case 9:
                            Cor = "#d0b5b1";
                            break;
                        case 10:
                            Cor = "#62d1f3";
                            break;
                        default:
                            break;
                    }
                    item.Cor = Cor;


                    cont++;
                }


            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }

        public Retorno<List<QuadraDTO>> SelectQuadraPorTurmaEmpresa(int IdEmpresa, int IdUsuario, int IdTurma)
        {
            var Ret = new Retorno<List<QuadraDTO>>();
            try
            {
                var List = _quadraRepositorio.SelectQuadraPorTurmaEmpresa(IdEmpresa, IdTurma);
                Ret.Data = Mapper.DynamicMap<List<QuadraDTO>>(List);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }
        #endregion

        #region Deletar
        /// <summary>
        /// Delegates the change of active state to the repository, so this method never reads the
        /// current state. On success the message uses the same "txtRegistroCadastrado" term that
        /// saving uses.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno ret = new Retorno();
            try
            {
                _quadraRepositorio.AtivarDesativar(Id);
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                // Unlike the read methods, the error is logged with a null user id rather than
                // IdUsuario.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        #endregion

        #region Busca

        public Retorno<List<QuadraDTO>> SelectQuadra(int IdUsuario, int IdEmpresa, string CampoBusca, int IdCliente)
        {
            var Ret = new Retorno<List<QuadraDTO>>();
            try
            {
                // The search text and the client id are passed to the repository unchanged. How an
                // empty CampoBusca or a zero IdCliente filters the rows is decided there.
                var List = _quadraRepositorio.SelectQuadra(IdEmpresa, CampoBusca, IdCliente);
                Ret.Data = Mapper.DynamicMap<List<QuadraDTO>>(List);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }
        #endregion

        #region Insert Update

        /// <summary>
        /// Updates when Quadra.Id is positive and inserts otherwise. Both paths return the court Id
        /// in Data. Messages are translated with user id 0 and the DTO's IdEmpresa. The catch block
        /// does not log the exception.
        /// </summary>
        public Retorno<int> InsertUpdateQuadra(Context contexto, QuadraDTO Quadra)
        {
            Retorno<int> Ret = new Retorno<int>();



            try
            {
                // Loaded before the duplicate check so the update branch can change the tracked
                // entity and save it through the same contexto. If Id is positive but no row
                // matches, Qua is null and the assignments below throw, which ends in the generic
                // error message.
                var Qua = contexto.Quadras.FirstOrDefault(f => f.Id == Quadra.Id);

                // The duplicate check opens its own Context, separate from contexto. A duplicate
                // stops the save and sends back the DTO's own Id, which is 0 for a new record.
                if (ValidaDuplicidade(Quadra.Nome, Quadra.Id, Quadra.IdCliente))
                {
                    Ret.Sucesso = false;
                    Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Quadra.IdEmpresa, "txtRegistroDuplicado");
                    Ret.Data = Quadra.Id;
                    return Ret;
                }


                // Only these fields are copied. IdEmpresa and Ativo keep their stored values on
                // update.
                if (Quadra.Id > 0)
                {

                    Qua.Id = Quadra.Id;
                    Qua.Nome = Quadra.Nome;
                    Qua.Largura = Quadra.Largura;
                    Qua.Comprimento = Quadra.Comprimento;
                    Qua.MetrosQuadrados = Quadra.MetrosQuadrados;
                    Qua.Coberta = Quadra.Coberta;
                    Qua.IdTipoQuadra = Quadra.IdTipoQuadra;
                    Qua.IdCliente = Quadra.IdCliente;
                    // Convert.ToDateTime with a DateTime argument returns that value, so the
                    // culture does not alter the timestamp.
                    Qua.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    contexto.SaveChanges();
                    Ret.Sucesso = true;
                    Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Quadra.IdEmpresa, "txtRegistroCadastrado");
                    Ret.Data = Quadra.Id;
                }
                else
                {
                    // Inserts go through the repository's Save rather than contexto. The Id of the
                    // returned entity is read back, so Data holds the new key.
                    var Entidade = _quadraRepositorio.Save(InsertEntidade(Quadra));
                    Ret.Data = Entidade.Id;
                    Ret.Sucesso = true;
                    Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Quadra.IdEmpresa, "txtRegistroCadastrado");
                }

            }
            catch (Exception)
            {
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Quadra.IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }

        /// <summary>
        /// Builds a new entity that always starts active and stamped with the current time as its
        /// inclusion date. The Id is left unset so the store can assign it.
        /// </summary>
        private Quadra InsertEntidade(QuadraDTO Quadra)
        {
            var qua = new Quadra
            {
                Nome = Quadra.Nome,
                Largura = Quadra.Largura,
                Comprimento = Quadra.Comprimento,
                MetrosQuadrados = Quadra.MetrosQuadrados,
                Coberta = Quadra.Coberta,
                IdTipoQuadra = Quadra.IdTipoQuadra,
                IdCliente = Quadra.IdCliente,
                IdEmpresa = Quadra.IdEmpresa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return qua;
        }
        /// <summary>
        /// Returns true when another court of the same client already has exactly this name. For
        /// example, with descricao "A", IdCliente 3 and id 7, an existing row (Id 9, "A", client 3)
        /// makes it true, while a match on Id 7 alone is ignored as the record being edited. An id
        /// of 0 means a new record, so every match counts.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdCliente)
        {
            bool ret = false;
            using (var ctx = new Context())
            {
                // Matching rows are loaded into memory first, and excluding the current id is then
                // done in memory.
                var consulta = ctx.Quadras.Where(f => f.Nome == descricao && f.IdCliente == IdCliente).ToList();

                if (id != 0)
                {
                    consulta = consulta.Where(w => w.Id != id).ToList();
                }

                if (consulta.Count() > 0)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion

        #region Quadra Carga Horária
        public Retorno<QuadraCargaHorariaDTO> SelectQuadraCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var Ret = new Retorno<QuadraCargaHorariaDTO>();
            try
            {
                var Qua = _quadraRepositorio.SelectQuadraCargaHorariaPorId(Id);
                Ret.Data = Mapper.DynamicMap<QuadraCargaHorariaDTO>(Qua);
                // The single stored weekday is wrapped in a one-element array for IdDiaSemana. For
                // example, DiaSemana 3 gives IdDiaSemana [3].
                Ret.Data.IdDiaSemana = new int[] { Ret.Data.DiaSemana };
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }

        public Retorno<List<QuadraCargaHorariaDTO>> SelectQuadraCargaHorariaPorQuadra(int Id, int IdUsuario, int IdEmpresa)
        {
            var Ret = new Retorno<List<QuadraCargaHorariaDTO>>();
            try
            {
                 // The repository already returns DTOs here, so no AutoMapper step runs and the
                 // list is passed through unchanged.
                 Ret.Data = _quadraRepositorio.SelectQuadraCargaHorariaPorQuadra(Id);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                Ret.Sucesso = false;
                Ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Ret;
        }
        #endregion
    }
}
