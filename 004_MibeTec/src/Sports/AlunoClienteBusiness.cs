/*
 * Links a student to a client by inserting one AlunoCliente row, unless that pair already exists
 * in the caller's Context. The check reads from the context the caller passes in, and the
 * repository's Save writes through that same context. Every outcome, including failure, comes back
 * as a Retorno with a translated message instead of an exception.
 */
using System;
using System.Globalization;
using System.Linq;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using AutoMapper;
using QualeMex.Base;

namespace MibeTec.Sports
{
    public class AlunoClienteBusiness : BaseBusiness<BaseDTO>
    {
        private readonly AlunoClienteRepositorio _alunoClienteRepositorio;

        public AlunoClienteBusiness()
        {
            _alunoClienteRepositorio = new AlunoClienteRepositorio();
        }


        public Retorno InsertAlunoCliente(Context contexto, AlunoClienteDTO AlunoCliente)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The match needs both IdCliente and IdAluno, so the same student can be linked to
                // other clients but not twice to one client.
                var alunoclienteexistente = contexto.AlunoClientes.FirstOrDefault(f => f.IdCliente == AlunoCliente.IdCliente && f.IdAluno == AlunoCliente.IdAluno);

                if (alunoclienteexistente != null)
                {
                    // A repeated pair reports Sucesso true with the duplicate message; nothing is
                    // saved and Data stays unset.
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                    return retorno;

                }

                var alunocliente = _alunoClienteRepositorio.Save(contexto, InsertEntidade(AlunoCliente));
                retorno.Data = alunocliente.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception)
            {
                // Exceptions from the lookup or from Save end here as Sucesso false with a generic
                // translated message and are not logged.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        private AlunoCliente InsertEntidade(AlunoClienteDTO AlunoCliente)
        {
            // New links start active, and DataInclusao is the current local time.
            return new AlunoCliente()
            {
                IdAluno = AlunoCliente.IdAluno,
                IdCliente = AlunoCliente.IdCliente,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }


    }
}
