/*
 * One boleto for a student, with due and payment dates and a payment status given as both an id
 * and a name.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Sports
{
    public class BoletoDTO
    {
        /// <summary>
        /// Id is the only property here without CampoApp.
        /// </summary>
        public int Id { get; set; }
        [CampoApp]
        public string Boleto { get; set; }
        [CampoApp]
        public int IdAluno { get; set; }
        [CampoApp]
        public string Aluno { get; set; }
        /// <summary>
        /// Both dates are nullable, so either can be left unset as null.
        /// </summary>
        [CampoApp]
        public DateTime? DataVencimento { get; set; }
        [CampoApp]
        public DateTime? DataPagamento { get; set; }
        [CampoApp]
        public string TipoStatusPagamento { get; set; }
        [CampoApp]
        public int IdTipoStatusPagamento { get; set; }               
    }
}
