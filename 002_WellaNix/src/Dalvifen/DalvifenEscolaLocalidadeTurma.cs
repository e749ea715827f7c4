/*
 * Flat description of a turma at an escola localidade: its name, type, sexo, limit, turno,
 * tipoaula and categoria, all keyed by plain integer ids.
 */
namespace WellaNix.Dalvifen
{
    using WellaNix.Base;
    using System;

    public class DalvifenEscolaLocalidadeTurma : BaseEntidade
    {
        public int idescola { get; set; }

        public int idlocalidade { get; set; }

        public string turma { get; set; }

        public string tipoturma { get; set; }

        public string sexoturma { get; set; }

        public int limiteturma { get; set; }

        public string tag1 { get; set; }

        public int idturma { get; set; }

        public string turmativa { get; set; }

        /// <summary>
        /// horario is a DateTime here, while DalvifenAlunoTurma and DalvifenCalendario keep horario
        /// as a string, so copying between them needs a conversion.
        /// </summary>
        public DateTime horario { get; set; }

        public string turno { get; set; }

        public string tipoaula { get; set; }

        public int idtipoaula { get; set; }

        public string tag2 { get; set; }

        public string categoria { get; set; }
    }
}
