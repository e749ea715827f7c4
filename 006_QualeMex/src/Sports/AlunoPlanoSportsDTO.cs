/*
 * Ties a student to a sports product and a sale, with a payment reference date and a start date.
 * DataTermino and DataDesativado are nullable, so either may be absent.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Sports
{
    public class AlunoPlanoSportsDTO : BaseDTO
    {   
        public int IdAluno { get; set; }
        public int IdProdutoSports { get; set; }
        public int IdVendaSports { get; set; }
        public DateTime DataReferenciaPagamento { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime? DataTermino { get; set; }
        public DateTime? DataDesativado { get; set; }
    }
}
