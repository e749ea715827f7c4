/*
 * One line of a payment statement: month and year as ints, guardian and company identity, an
 * optional payment date, a description and an amount.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class DemonstrativoPagSportDTO
    {
        public int Mes { get; set; }
        public string NomeResponsavel { get; set; }
        public string CPFResponsavel { get; set; }
        public string NomeEmpresa { get; set; }
        public string CNPJ { get; set; }
        public int Ano { get; set; }
        public DateTime? DataPagamento { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
    }
}
