/*
 * Repository for MetodologiaLeitura with no members of its own; it inherits all behavior from
 * BaseRepositorio.
 */
using BelreVik.Base;
using WellaNix.Sports;

namespace BelreVik.Sports
{
    public class MetodologiaLeituraRepositorio : BaseRepositorio<MetodologiaLeitura>
    {
       
    }
}
