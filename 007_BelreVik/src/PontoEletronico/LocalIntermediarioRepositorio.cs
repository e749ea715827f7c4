/*
 * Exposes the inherited BaseRepositorio operations for LocalIntermediario entities and adds
 * nothing of its own.
 */
using SydeRo;
using BelreVik.Base;
using System.Data.SqlClient;
using WellaNix.PontoEletronico;
using QualeMex.PontoEletronico;
using ZenraVel.Funcoes;

namespace BelreVik.PontoEletronico
{
    public class LocalIntermediarioRepositorio : BaseRepositorio<LocalIntermediario>
    {
    }
}
