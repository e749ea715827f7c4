/*
 * Turns a report's result table into a list of DTOs, one object per row, by reading each column by
 * its exact name with DataRow.Field. ServiceIS uses TrataCamposFormulario for the form reports and
 * TrataCamposAgenda for the agenda report; both build the list eagerly with ToList.
 */
using System.Linq;
using System.Collections.Generic;
using MidaRel.DTO;
using System.Data;

namespace MidaRel.Util
{
    /// <summary>
    /// Classe deFunções Util 
    /// </summary>
    public class Funcoes
    {
        /// <summary>
        /// Column names must match exactly, accents included, or a missing one throws
        /// ArgumentException. Id and the four dates are non-nullable, so a DBNull in any of them
        /// throws InvalidCastException, while string columns turn DBNull into null.
        /// </summary>
        public static List<RetornoRelatorioDTO> TrataCamposFormulario(DataTable dados)
        {

            return dados.AsEnumerable()
                    .Select(dataRow => new RetornoRelatorioDTO
                    {
                        Id = dataRow.Field<int>("Id"),
                        Usuario = dataRow.Field<string>("Usuario"),
                        Codigo = dataRow.Field<string>("Código da Escola"),
                        Escola = dataRow.Field<string>("Cliente"),
                        CheckIn = dataRow.Field<System.DateTime>("CheckIn"),
                        CheckOut = dataRow.Field<System.DateTime>("CheckOut"),
                        DataEnvio = dataRow.Field<System.DateTime>("DataEnvio"),
                        DataRealizacao = dataRow.Field<System.DateTime>("DataRealizacao"),
                        Formulario = dataRow.Field<string>("Formulário"),
                        Questionario = dataRow.Field<string>("Questionario"),
                        Resposta = dataRow.Field<string>("Resposta"),
                        Imagem = dataRow.Field<string>("Imagem")
                    }).ToList();
        }

        /// <summary>
        /// Escola reads a different column than in the form mapping, and Status comes from
        /// "Realizado". Only the agenda date must be non-null; CheckIn and CheckOut map DBNull to
        /// null.
        /// </summary>
        public static List<RetornoRelatorioAgendaDTO> TrataCamposAgenda(DataTable dados)
        {

            return dados.AsEnumerable()
                    .Select(dataRow => new RetornoRelatorioAgendaDTO
                    {
                        Data = dataRow.Field<System.DateTime>("Data da Agenda"),
                        Usuario = dataRow.Field<string>("Usuario"),
                        Codigo = dataRow.Field<string>("Código da Escola"),
                        Escola = dataRow.Field<string>("Nome da Escola"),
                        Status = dataRow.Field<string>("Realizado"),
                        CheckIn = dataRow.Field<System.DateTime?>("CheckIn"),
                        CheckOut = dataRow.Field<System.DateTime?>("CheckOut"),
                        Justificativa = dataRow.Field<string>("Justificativa")
                    }).ToList();
        }
    }
}
