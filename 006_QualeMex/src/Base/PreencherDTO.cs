/*
 * Turns a DataTable into List<T> by giving AutoMapper a reader over the table's rows. A null table
 * throws before any mapping happens.
 */
using AutoMapper;
using QualeMex.Cargos;
using QualeMex.Global;
using QualeMex.Usuarios;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QualeMex.Base
{
    public class PreencherDTO
    {
        public static List<T> Preencher<T>(DataTable dt)
        {
            return Mapper.DynamicMap<IDataReader, List<T>>(dt.CreateDataReader()).ToList();
        }
    }
}
