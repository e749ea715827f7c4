/*
 * Loads one class (turma) of a school location from a DTO. CargaDalvifenEscolaLocalidadeTurma
 * builds the entity with InsertEntidade, saves it through the repository inside a fresh Context,
 * and returns a Retorno. The only non-trivial mapping is horario, parsed into a DateTime with
 * Brazilian Portuguese date rules, so a badly formatted time makes the whole load fail. Any
 * failure, whether a null from Save or an exception, sets Sucesso to false and records the
 * serialized DTO in Mensagem.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Dalvifen;
using WellaNix.Dalvifen;
using ZenraVel.Retornos;
using BelreVik.Dalvifen;
using System;
using System.Globalization;
using System.Web.Script.Serialization;

namespace MibeTec.Dalvifen
{
    public class DalvifenEscolaLocalidadeTurmaBusiness : BaseBusiness<DalvifenEscolaLocalidadeTurmaDTO>
    {
        /// <summary>
        /// Kept for the object's lifetime; a new Context is opened for each load.
        /// </summary>
        private readonly DalvifenEscolaLocalidadeTurmaRepositorio _dalvifenEscolaLocalidadeTurmaRepositorio;

        public DalvifenEscolaLocalidadeTurmaBusiness()
        {
            _dalvifenEscolaLocalidadeTurmaRepositorio = new DalvifenEscolaLocalidadeTurmaRepositorio();
        }

        /// <summary>
        /// Parsing errors from InsertEntidade are caught here, so a bad horario comes back as
        /// Sucesso false with the exception message and the input JSON, not as a thrown exception.
        /// </summary>
        public Retorno CargaDalvifenEscolaLocalidadeTurma(DalvifenEscolaLocalidadeTurmaDTO dalvifenEscolaLocalidadeTurma)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // The mapping, including the date parse, runs before Save is reached; if it
                    // throws, nothing is saved.
                    if (_dalvifenEscolaLocalidadeTurmaRepositorio.Save(
                        context,
                        InsertEntidade(dalvifenEscolaLocalidadeTurma)) == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaDalvifenEscolaLocalidadeTurma - " + new JavaScriptSerializer().Serialize(dalvifenEscolaLocalidadeTurma);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaDalvifenEscolaLocalidadeTurma - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(dalvifenEscolaLocalidadeTurma);
            }

            return retorno;
        }

        /// <summary>
        /// All fields are copied unchanged except horario, which goes through Convert.ToDateTime
        /// with the pt-br format. Text is read day first, so "05/03/2021 14:00" becomes 5 March
        /// 2021 at 14:00, and a value that does not parse throws FormatException. A null horario
        /// gives DateTime.MinValue, not an error.
        /// </summary>
        private DalvifenEscolaLocalidadeTurma InsertEntidade(DalvifenEscolaLocalidadeTurmaDTO dalvifenEscolaLocalidadeTurma)
        {
            DalvifenEscolaLocalidadeTurma entidade = new DalvifenEscolaLocalidadeTurma
            {
                idescola = dalvifenEscolaLocalidadeTurma.idescola,
                idlocalidade = dalvifenEscolaLocalidadeTurma.idlocalidade,
                turma = dalvifenEscolaLocalidadeTurma.turma,
                tipoturma = dalvifenEscolaLocalidadeTurma.tipoturma,
                sexoturma = dalvifenEscolaLocalidadeTurma.sexoturma,
                limiteturma = dalvifenEscolaLocalidadeTurma.limiteturma,
                tag1 = dalvifenEscolaLocalidadeTurma.tag1,
                idturma = dalvifenEscolaLocalidadeTurma.idturma,
                turmativa = dalvifenEscolaLocalidadeTurma.turmativa,
                horario = Convert.ToDateTime(dalvifenEscolaLocalidadeTurma.horario, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                turno = dalvifenEscolaLocalidadeTurma.turno,
                tipoaula = dalvifenEscolaLocalidadeTurma.tipoaula,
                idtipoaula = dalvifenEscolaLocalidadeTurma.idtipoaula,
                tag2 = dalvifenEscolaLocalidadeTurma.tag2,
                categoria = dalvifenEscolaLocalidadeTurma.categoria
            };

            return entidade;
        }
    }
}
