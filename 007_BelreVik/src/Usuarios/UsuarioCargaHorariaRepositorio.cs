/*
 * Keeps a user's weekly working hours in sync with the values in a UsuarioCadastroDTO, one row per
 * weekday, where DiaSemana 1 is Sunday and 7 is Saturday. Each day follows the same rule. An
 * existing active row for that day is overwritten, and a missing one is created only when both
 * start and end times are given. The work is done in the caller's context and ends with a single
 * SaveChanges. A separate method flips a row's active flag in its own context.
 */
using SydeRo;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Usuarios
{
    public class UsuarioCargaHorariaRepositorio : BaseRepositorio<UsuarioCargaHoraria>
    {
        /// <summary>
        /// The seven day blocks below differ only in the DiaSemana value and the DTO fields they
        /// read. A change to the rule has to be repeated in every block.
        /// </summary>
        public void InsertUpdateUsuarioCargaHoraria(Context contexto, UsuarioCadastroDTO usuarioDTO)
        {
            // Only the first active row for the user and day is used. Any other active rows for
            // that day are left untouched.
            var UsuarioCargaHorariaDomingo = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 1);

            if(UsuarioCargaHorariaDomingo != null)
            {
                // An existing row takes the DTO values even when they are null. Empty hours clear
                // the times but leave the row active.
                UsuarioCargaHorariaDomingo.HoraInicio = usuarioDTO.HoraEntradaDomingo;
                UsuarioCargaHorariaDomingo.HoraTermino = usuarioDTO.HoraSaidaDomingo;
                UsuarioCargaHorariaDomingo.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                // A new Sunday row needs both times. For example, with entry 08:00 and a null
                // exit, nothing is inserted.
                if (usuarioDTO.HoraEntradaDomingo != null && usuarioDTO.HoraSaidaDomingo != null)
                {
                        // The row is added through the inherited Save on the shared context.
                        // DataInclusao gets the local current time, because the culture argument
                        // does not change a DateTime.
                        Save(contexto, new UsuarioCargaHoraria
                        {
                            IdUsuario = usuarioDTO.Id,
                            DiaSemana = 1,
                            HoraInicio = usuarioDTO.HoraEntradaDomingo,
                            HoraTermino = usuarioDTO.HoraSaidaDomingo,
                            Ativo = true,
                            DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                        });
                }
            }

            // Monday is DiaSemana 2. An existing 08:00–17:00 row with DTO hours 09:00–18:00
            // becomes 09:00–18:00.
            var UsuarioCargaHorariaSegunda = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 2);

            if (UsuarioCargaHorariaSegunda != null)
            {
                UsuarioCargaHorariaSegunda.HoraInicio = usuarioDTO.HoraEntradaSegunda;
                UsuarioCargaHorariaSegunda.HoraTermino = usuarioDTO.HoraSaidaSegunda;
                UsuarioCargaHorariaSegunda.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                // Monday is inserted only when both of its times are set.
                if (usuarioDTO.HoraEntradaSegunda != null && usuarioDTO.HoraSaidaSegunda != null)
                {
                    Save(contexto, new UsuarioCargaHoraria
                    {
                        IdUsuario = usuarioDTO.Id,
                        DiaSemana = 2,
                        HoraInicio = usuarioDTO.HoraEntradaSegunda,
                        HoraTermino = usuarioDTO.HoraSaidaSegunda,
                        Ativo = true,
                        DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                    });
                }
            }

            // Tuesday is DiaSemana 3 and follows the same update-or-insert rule.
            var UsuarioCargaHorariaTerca = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 3);

            if (UsuarioCargaHorariaTerca != null)
            {
                UsuarioCargaHorariaTerca.HoraInicio = usuarioDTO.HoraEntradaTerca;
                UsuarioCargaHorariaTerca.HoraTermino = usuarioDTO.HoraSaidaTerca;
                UsuarioCargaHorariaTerca.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                if (usuarioDTO.HoraEntradaTerca != null && usuarioDTO.HoraSaidaTerca != null)
                {
                    Save(contexto, new UsuarioCargaHoraria
                    {
                        IdUsuario = usuarioDTO.Id,
                        DiaSemana = 3,
                        HoraInicio = usuarioDTO.HoraEntradaTerca,
                        HoraTermino = usuarioDTO.HoraSaidaTerca,
                        Ativo = true,
                        DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                    });
                }
            }

            // Wednesday is DiaSemana 4.
            var UsuarioCargaHorariaQuarta = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 4);

            if (UsuarioCargaHorariaQuarta != null)
            {
                UsuarioCargaHorariaQuarta.HoraInicio = usuarioDTO.HoraEntradaQuarta;
                UsuarioCargaHorariaQuarta.HoraTermino = usuarioDTO.HoraSaidaQuarta;
                UsuarioCargaHorariaQuarta.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                if (usuarioDTO.HoraEntradaQuarta != null && usuarioDTO.HoraSaidaQuarta != null)
                {
                    Save(contexto, new UsuarioCargaHoraria
                    {
                        IdUsuario = usuarioDTO.Id,
                        DiaSemana = 4,
                        HoraInicio = usuarioDTO.HoraEntradaQuarta,
                        HoraTermino = usuarioDTO.HoraSaidaQuarta,
                        Ativo = true,
                        DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                    });
                }
            }

            // Thursday is DiaSemana 5.
            var UsuarioCargaHorariaQuinta = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 5);

            if (UsuarioCargaHorariaQuinta != null)
            {
                UsuarioCargaHorariaQuinta.HoraInicio = usuarioDTO.HoraEntradaQuinta;
                UsuarioCargaHorariaQuinta.HoraTermino = usuarioDTO.HoraSaidaQuinta;
                UsuarioCargaHorariaQuinta.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                if (usuarioDTO.HoraEntradaQuinta != null && usuarioDTO.HoraSaidaQuinta != null)
                {
                    Save(contexto, new UsuarioCargaHoraria
                    {
                        IdUsuario = usuarioDTO.Id,
                        DiaSemana = 5,
                        HoraInicio = usuarioDTO.HoraEntradaQuinta,
                        HoraTermino = usuarioDTO.HoraSaidaQuinta,
                        Ativo = true,
                        DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                    });
                }
            }

            // Friday is DiaSemana 6.
            var UsuarioCargaHorariaSexta = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 6);

            if (UsuarioCargaHorariaSexta != null)
            {
                UsuarioCargaHorariaSexta.HoraInicio = usuarioDTO.HoraEntradaSexta;
                UsuarioCargaHorariaSexta.HoraTermino = usuarioDTO.HoraSaidaSexta;
                UsuarioCargaHorariaSexta.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                if (usuarioDTO.HoraEntradaSexta != null && usuarioDTO.HoraSaidaSexta != null)
                {
                    Save(contexto, new UsuarioCargaHoraria
                    {
                        IdUsuario = usuarioDTO.Id,
                        DiaSemana = 6,
                        HoraInicio = usuarioDTO.HoraEntradaSexta,
                        HoraTermino = usuarioDTO.HoraSaidaSexta,
                        Ativo = true,
                        DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                    });
                }
            }
            // Saturday is DiaSemana 7, the last of the seven day blocks.
            var UsuarioCargaHorariaSabado = contexto.UsuarioCargaHoraria.FirstOrDefault(f => f.IdUsuario == usuarioDTO.Id && f.Ativo && f.DiaSemana == 7);

            if (UsuarioCargaHorariaSabado != null)
            {
                UsuarioCargaHorariaSabado.HoraInicio = usuarioDTO.HoraEntradaSabado;
                UsuarioCargaHorariaSabado.HoraTermino = usuarioDTO.HoraSaidaSabado;
                UsuarioCargaHorariaSabado.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
            }
            else
            {
                if (usuarioDTO.HoraEntradaSabado != null && usuarioDTO.HoraSaidaSabado != null)
                {
                    Save(contexto, new UsuarioCargaHoraria
                    {
                        IdUsuario = usuarioDTO.Id,
                        DiaSemana = 7,
                        HoraInicio = usuarioDTO.HoraEntradaSabado,
                        HoraTermino = usuarioDTO.HoraSaidaSabado,
                        Ativo = true,
                        DataInclusao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat)
                    });
                }
            }

            // This commits the in-place updates to loaded rows, along with anything Save left
            // pending on the shared context.
            contexto.SaveChanges();
        }
        
        /// <summary>
        /// Flips Ativo on the row with this Id in a new context and saves at once. It expects the
        /// row to exist, because the result of FirstOrDefault is used without a check.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context context = new Context())
            {
                var itemAttSincronizado = context.UsuarioCargaHoraria.FirstOrDefault(f => f.Id == Id);
                itemAttSincronizado.Ativo = !itemAttSincronizado.Ativo;
                itemAttSincronizado.DataAtualizacao = System.DateTime.Now;
                context.SaveChanges();
            }
        }
    }
}
