/*
 * Loads activities for a company and user and reshapes the flat rows into one DTO per activity,
 * each carrying its form links. One of the two Select methods also takes a process id. Both Select
 * methods replace the inherited ListaParametros, call ExecuteDataTable with a command name and map
 * the table through Geral.ToList. They then hand the list to PreencherDTO for grouping.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using QualeMex.Atividades;
using ZenraVel.Funcoes;
using BelreVik.Base;
using WellaNix.Atividades;

namespace BelreVik.Atividades
{
    public class AtividadeRepositorio : BaseRepositorio<Atividade>
    {

        /// <summary>
        /// Sends company, user and process ids as the three parameters of the SelectAtividade call;
        /// PreencherDTO then merges rows that share an activity.
        /// </summary>
        public List<AtividadeDTO> SelectAtividade(int IdEmpresa, int IdUsuario, int IdProcesso)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdProcesso", IdProcesso)
            };

            List<AtividadeDTO> retorno = Geral.ToList<AtividadeDTO>(ExecuteDataTable("SelectAtividade", ListaParametros));
            return PreencherDTO(retorno);

        }
        public List<AtividadeDTO> SelectAtividadeOffLine(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
            };

            List<AtividadeDTO> retorno = Geral.ToList<AtividadeDTO>(ExecuteDataTable("SelectAtividadeOffLine", ListaParametros));

            return PreencherDTO(retorno);
        }

        /// <summary>
        /// Each distinct combination of the nine activity fields becomes one AtividadeDTO, and each
        /// input row with that Id adds one form link. Example: rows (Id 5, form 10), (Id 5, form
        /// 11), (Id 6, form 12) give activity 5 with forms 10 and 11, and activity 6 with form 12.
        /// Two rows with the same Id that differ in another field, such as Ordem, yield two DTOs,
        /// and each lists every form of that Id. Empty input returns an empty list.
        /// </summary>
        public List<AtividadeDTO> PreencherDTO(List<AtividadeDTO> atividade)
        {
            List<AtividadeDTO> dtoListaTodos = new List<AtividadeDTO>();

            foreach (var item in atividade.Select(s => new { s.Id, s.Nome, s.Descricao, s.IdEmpresa, s.IdProcesso, s.IdTipoAtividade, s.Ordem, s.StatusAtividade, s.Inicial }).Distinct())
            {
                AtividadeDTO aux = new AtividadeDTO();
                List<AtividadeFormularioDTO> ListaFormularios = new List<AtividadeFormularioDTO>();

                aux.Id = item.Id;
                aux.Nome = item.Nome;
                aux.Descricao = item.Descricao;
                aux.IdEmpresa = item.IdEmpresa;
                aux.IdProcesso = item.IdProcesso;
                aux.IdTipoAtividade = item.IdTipoAtividade;
                aux.Ordem = item.Ordem;
                aux.StatusAtividade = item.StatusAtividade;
                aux.Inicial = item.Inicial;

                // Rescans the whole input for every activity, so the work grows with the square of
                // the row count.
                foreach (var item2 in atividade.Where(w => w.Id == item.Id))
                {
                    AtividadeFormularioDTO ativForm = new AtividadeFormularioDTO();

                    ativForm.IdAtividade = item2.Id;
                    ativForm.IdFormulario = item2.IdFormulario;
                    ativForm.IdProcesso = item2.IdProcesso;

                    ListaFormularios.Add(ativForm);
                }

                aux.ListaAtividadeFormulario = ListaFormularios.ToList();

                dtoListaTodos.Add(aux);

            }

            return dtoListaTodos;
        }


    }
}
