/*
 * One question-and-answer pair, as text, held in the CheckList of AvaliacaoImovelPDFDTO.
 */
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelPDFCheckListDTO
    {

        public String Questionario { get; set; }

        public String Resposta { get; set; }

    }
}
