/*
 * Loads MetodoDTO lists for a user through MetodoRepositorio in two variants, SelectMetodo and
 * SelectMetodoEstrutura, which differ only in the repository query they call. Each wraps the
 * result in a Retorno. On any exception it records the error through ErroBusiness under that user
 * and replaces it with a fixed message.
 */
using AutoMapper;
using Google.Apis.Calendar.v3.Data;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Areas;
using QualeMex.Base;
using WellaNix.Areas;
using WellaNix.Base;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik;
using BelreVik.Areas;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace MibeTec.Areas
{
    public class MetodoBusiness : BaseBusiness<MetodoDTO>
    {
        private readonly MetodoRepositorio _metodoRepositorio;

        public MetodoBusiness()
        {
            this._metodoRepositorio = new MetodoRepositorio();
        }

        public Retorno<List<MetodoDTO>> SelectMetodo(int idUsuario)
        {
            Retorno<List<MetodoDTO>> retorno = new Retorno<List<MetodoDTO>>();

            try
            {
                List<MetodoDTO> entidade = _metodoRepositorio.SelectMetodo(idUsuario);
                // ToList returns a new list. If the repository returns null, the call throws here
                // and is handled by the catch.
                retorno.Data = entidade.ToList();
            }
            catch (Exception ex)
            {
                // The error is stored against the same user whose methods were requested.
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os métodos!";
            }

            return retorno;
        }

        public Retorno<List<MetodoDTO>> SelectMetodoEstrutura(int idUsuario)
        {
            Retorno<List<MetodoDTO>> retorno = new Retorno<List<MetodoDTO>>();

            try
            {
                List<MetodoDTO> entidade = _metodoRepositorio.SelectMetodoEstrutura(idUsuario);
                // Same handling as SelectMetodo, including a null repository result being turned
                // into the error path by ToList.
                retorno.Data = entidade.ToList();
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os métodos!";
            }

            return retorno;
        }
    }
}
