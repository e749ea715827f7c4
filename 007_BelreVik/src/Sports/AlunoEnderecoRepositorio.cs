/*
 * Gives AlunoEndereco records a repository that adds nothing to the BaseRepositorio<AlunoEndereco>
 * it inherits.
 */
using WellaNix.Sports;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class AlunoEnderecoRepositorio : BaseRepositorio<AlunoEndereco>
    {
    }
}
