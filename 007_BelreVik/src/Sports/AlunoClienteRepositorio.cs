/*
 * Repository for AlunoCliente with no members of its own; all data access comes from
 * BaseRepositorio.
 */
using BelreVik.Base;
using WellaNix.Sports;
using SydeRo;
using System.Data.Entity;
using QualeMex.Sports;

namespace BelreVik.Sports
{
    public class AlunoClienteRepositorio : BaseRepositorio<AlunoCliente>
    {
       
    }
}
