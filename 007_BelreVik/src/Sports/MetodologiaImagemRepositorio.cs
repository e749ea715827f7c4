/*
 * Lists a methodology's images through a stored procedure and flips one image's active flag inside
 * a context that is opened and disposed within the call.
 */
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class MetodologiaImagemRepositorio : BaseRepositorio<MetodologiaImagem>
    {
        public List<MetodologiaImagemDTO> SelectMetodologiaImagemPorIdMetodologia(int Id)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdMetodologia", Id));
            // MetodologiaRepositorio.SelectMetodologiaPorId calls the same procedure but passes a
            // caller-supplied path in this parameter.
            base.ListaParametros.Add(new SqlParameter("@CaminhoImagem", ""));

            return Geral.ToList<MetodologiaImagemDTO>(ExecuteDataTable("SelectMetodologiaImagemPorIdMetodologia", ListaParametros)).ToList();
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                var registro = ctx.MetodologiaImagem.FirstOrDefault(f => f.Id == Id);

                // Inverts Ativo on each call, so two calls restore the original state, and stamps
                // DataAtualizacao with local time.
                registro.Ativo = !registro.Ativo;
                registro.DataAtualizacao = DateTime.Now;

                ctx.SaveChanges();
            }

        }
    }
}
