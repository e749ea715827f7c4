/*
 * Loads a list of brand rows into the database as one transaction, inserting each row whose name
 * is not already an active brand of its company. Processo opens a Context and a transaction and
 * passes both to SalvarMarcaUsuario. The shared Retorno carries the outcome back, and Processo
 * commits or rolls back from it. Unlike the category load, there is no family lookup, so only a
 * failed insert stops the loop. ValidarProcesso does nothing, and the IdIndicador and
 * DataReferencia setters discard what they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Calendar.v3;
using QualeMex.Produtos;
using SydeRo;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    public class ProcessoCargaMarca : ProcessoGame
    {
        public Int32 IdMarca { get; set; }
        List<QualeMex.Global.CargaMarcaDTO> ListaMarca { get; set; }

        public override Int32 IdIndicador
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gives the current local time at each read; assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public ProcessoCargaMarca(List<QualeMex.Global.CargaMarcaDTO> listaMarca)
        {
            ListaMarca = listaMarca;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        /// <summary>
        /// Commit happens only if retorno.Sucesso is still true after the save loop, so one failed
        /// brand undoes the rows written before it in this context.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    SalvarMarcaUsuario(context, ListaMarca, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    else
                        transaction.Commit();

                    return;
                }
            }
        }

        public void SalvarMarcaUsuario(Context context, List<QualeMex.Global.CargaMarcaDTO> listaMarca, Retorno retorno)
        {
            foreach (var Marca in listaMarca)
            {
                QualeMex.Global.MarcaCadastroDTO MarcaPlanilha = new QualeMex.Global.MarcaCadastroDTO();

                MarcaPlanilha.Codigo = Marca.Codigo;

                MarcaPlanilha.Nome = Marca.Nome;

                MarcaPlanilha.Descricao = Marca.Descricao;

                MarcaPlanilha.Codigo = Marca.Codigo;

                MarcaPlanilha.IdEmpresa = Marca.IdEmpresa;
                
                // A brand with the same company and name that is already active is skipped without
                // updating its code or description; inactive matches do not block a new insert.
                if (context.Marcas.Where(s => s.IdEmpresa == Marca.IdEmpresa && s.Nome == Marca.Nome && s.Ativo).Count() == 0)
                {
                    var insertMarcaUsuario = new MibeTec.Produtos.MarcaBusiness().InsertMarcaCadastro(context, MarcaPlanilha);

                    // Returning here leaves later rows unprocessed and makes Processo roll back.
                    if (!insertMarcaUsuario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertMarcaUsuario.Mensagem;

                        return;
                    }
                }
            }
        }
    }
}
