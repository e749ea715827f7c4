/*
 * Carries one row of a schedule load: company id, user and client codes, schedule name, task
 * description, type and QR code, Metragem, average time, form, building, environment and
 * deviation. Inicio, Termino and TempoMedio are strings, so only Data is typed as a date.
 */
using System;

namespace QualeMex.ServicosFacilities
{
    public class CargaCronogramaDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo_Usuario { get; set; }
        public string Codigo_Cliente { get; set; }
        public string Nome_Cronograma { get; set; }
        public string Descricao_Tarefa { get; set; }
        public string Tipo_Tarefa { get; set; }
        public string QRCode_Tarefa { get; set; }
        public decimal Metragem { get; set; }
        public string TempoMedio { get; set; }
        public string Formulario { get; set; }
        public string Predio { get; set; }
        public string Ambiente { get; set; }
        public string Desvio { get; set; }
        public string Inicio { get; set; }
        public string Termino { get; set; }
        public DateTime Data { get; set; }
    }
}
