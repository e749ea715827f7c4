/*
 * Updates contact records through an entity Context and lists school contacts through two stored
 * procedures. One procedure is scoped by user and company, and the other also narrows to a single
 * client. The query methods only bind parameters and map rows to ContatoISDTO.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class ContatoRepositorio : BaseRepositorio<Contato>
    {
        public void AlterarContato(ContatoDTO contatoDTO)
        {
            using (Context contexto = new Context())
            {
                var contato = contexto.Contatos.Where(f => f.Id == contatoDTO.Id).FirstOrDefault();

                // Only Descricao and IdTipoContato are copied from the DTO, so other columns keep
                // their stored values.
                contato.Descricao = contatoDTO.Descricao;
                contato.IdTipoContato = contatoDTO.IdTipoContato;

                // Stamps the current local time, then hands the entity to the inherited Save while
                // this context is still open.
                contato.DataAtualizacao = Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                base.Save(contato);
            }
        }
        public List<ContatoISDTO> SelectContatoEscola(int IdUsuario, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectContatoEscola", ListaParametros).ToList<ContatoISDTO>();
        }

        public List<ContatoISDTO> SelectContatoEscolaPorCliente(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            return ExecuteDataTable("SelectContatoEscolaPorCliente", ListaParametros).ToList<ContatoISDTO>();
        }
    }
}
