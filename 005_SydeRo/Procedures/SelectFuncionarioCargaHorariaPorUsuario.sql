CREATE PROCEDURE [dbo].[SelectFuncionarioCargaHorariaPorUsuario]
    @IdUsuario INT
AS
BEGIN
    -- A member of staff's weekly working hours, with the weekday's name, by weekday and start.
    SELECT H.Id, H.Ativo, H.DataInclusao, H.DataAtualizacao, H.IdUsuario, H.DiaSemana,
           D.Nome AS NomeDiaSemana, H.HoraInicio, H.HoraTermino
    FROM [dbo].[UsuarioCargaHoraria] H
    LEFT JOIN [dbo].[Valor] D ON D.Id = H.DiaSemana
    WHERE H.IdUsuario = @IdUsuario
    ORDER BY H.Ativo DESC, H.DiaSemana, H.HoraInicio
END
