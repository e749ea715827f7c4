/*
 * Declares an internal class in the Sports namespace with no members.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    class CondicaoPagamentoSportsDTO
    {
    }
}
