/*
 * Stores one student-to-class link taken from a DTO. The public Carga method maps the DTO through
 * InsertEntidade, saves the entity through the repository inside its own Context, and returns a
 * Retorno. Sucesso becomes false, with the DTO as JSON in Mensagem, when Save returns null or
 * anything throws.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Dalvifen;
using WellaNix.Dalvifen;
using ZenraVel.Retornos;
using BelreVik.Dalvifen;
using System;
using System.Web.Script.Serialization;

namespace MibeTec.Dalvifen
{
    public class DalvifenAlunoTurmaBusiness : BaseBusiness<DalvifenAlunoTurmaDTO>
    {
        private readonly DalvifenAlunoTurmaRepositorio _dalvifenAlunoTurmaRepositorio;

        public DalvifenAlunoTurmaBusiness()
        {
            _dalvifenAlunoTurmaRepositorio = new DalvifenAlunoTurmaRepositorio();
        }

        /// <summary>
        /// Reports errors only through the returned Retorno and never lets an exception escape to
        /// the caller.
        /// </summary>
        public Retorno CargaDalvifenAlunoTurma(DalvifenAlunoTurmaDTO dalvifenAlunoTurma)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // A null from Save counts as a failed insert; any other return is taken as
                    // success without further checks.
                    if (_dalvifenAlunoTurmaRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenAlunoTurma)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenAlunoTurma - " + new JavaScriptSerializer().Serialize(dalvifenAlunoTurma);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenAlunoTurma - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenAlunoTurma);
            }

            return retorno;
        }

        private DalvifenAlunoTurma InsertEntidade(DalvifenAlunoTurmaDTO dalvifenAlunoTurma)
        {
            // Only idturma is converted, with Convert.ToInt32. A null gives 0, and a value that
            // cannot be converted throws, which CargaDalvifenAlunoTurma catches and reports as a
            // failure.
            DalvifenAlunoTurma entidade = new DalvifenAlunoTurma
            {
                tag1 = dalvifenAlunoTurma.tag1,
                idturma = Convert.ToInt32(dalvifenAlunoTurma.idturma),
                horario = dalvifenAlunoTurma.horario,
                turmanome = dalvifenAlunoTurma.turmanome,
                tag2 = dalvifenAlunoTurma.tag2,
                idaluno = dalvifenAlunoTurma.idaluno
            };

            return entidade;
        }
    }
}
