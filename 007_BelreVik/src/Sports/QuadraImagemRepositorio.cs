/*
 * Returns every image of one court (quadra) and toggles a single image's Ativo flag, each method
 * using its own short-lived Context.
 */
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelreVik.Sports
{
    public class QuadraImagemRepositorio : BaseRepositorio<QuadraImagem>
    {
        public List<QuadraImagem> SelectQuadraImagem(int IdQuadra)
        {
            using (Context db = new Context())
            {
                // No Ativo filter is applied, so inactive images are returned as well.
                var result = from QuadraImagem in db.QuadraImagem
                             where QuadraImagem.IdQuadra == IdQuadra
                             select QuadraImagem;

                return result.ToList();
            }
        }


        public void AtivarDesativar(int Id)
        {
            using (Context db = new Context())
            {
                var result = from a in db.QuadraImagem where a.Id == Id select a;
                // Null for an unknown Id, which makes the next line throw NullReferenceException
                // before anything is saved.
                var QuadraImagem = result.FirstOrDefault();
                QuadraImagem.Ativo = !QuadraImagem.Ativo;
                QuadraImagem.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
