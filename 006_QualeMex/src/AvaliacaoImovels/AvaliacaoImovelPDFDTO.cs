/*
 * Gathers, as strings, what a property evaluation PDF holds: executor and date, the full address,
 * type, Matricula, Registro, area, estimated value and form name. The question-answer rows are
 * held in CheckList.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelPDFDTO
    {

        public String Executor { get; set; }

        public String Data { get; set; }

        public String Logradouro { get; set; }

        public String Numero { get; set; }

        public String Complemento { get; set; }

        public String Bairro { get; set; }

        public String Cidade { get; set; }

        public String UF { get; set; }

        public String CEP { get; set; }

        public String Tipo { get; set; }

        public String Matricula { get; set; }

        public String Registro { get; set; }

        public String Area { get; set; }

        /// <summary>
        /// ValorEstimado and Area are strings, so nothing in this class parses them or does
        /// arithmetic on them.
        /// </summary>
        public String ValorEstimado { get; set; }

        public String Formulario { get; set; }

        public List<AvaliacaoImovelPDFCheckListDTO> CheckList { get; set; }

    }
}
