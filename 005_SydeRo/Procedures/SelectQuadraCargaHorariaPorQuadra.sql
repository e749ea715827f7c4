CREATE PROCEDURE [dbo].[SelectQuadraCargaHorariaPorQuadra]
    @IdQuadra INT
AS
BEGIN
    -- A court's weekly opening hours, with the weekday's name, by weekday and start.
    SELECT H.Id, H.Ativo, H.DataInclusao, H.DataAtualizacao, H.IdQuadra, H.DiaSemana,
           D.Nome AS NomeDiaSemana, H.HoraInicio, H.HoraTermino
    FROM [dbo].[QuadraCargaHoraria] H
    LEFT JOIN [dbo].[Valor] D ON D.Id = H.DiaSemana
    WHERE H.IdQuadra = @IdQuadra
    ORDER BY H.Ativo DESC, H.DiaSemana, H.HoraInicio
END
