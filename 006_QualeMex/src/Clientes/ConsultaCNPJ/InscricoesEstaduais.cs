/*
 * A state registration entry with its number, active flag, update time and state. An absent time
 * reads as DateTime.MinValue.
 */
using System;

namespace QualeMex.Clientes.ConsultaCNPJ
{
    public class InscricoesEstaduais
    {
        public string inscricao_estadual { get; set; }
        public bool ativo { get; set; }
        public DateTime atualizado_em { get; set; }
        public Estado estado { get; set; }
    }
}
