CREATE PROCEDURE [dbo].[SelectEscolaCargaHorariaPorEscola]
    @IdCliente INT
AS
BEGIN
    -- A school's weekly opening hours, with the weekday's name, by weekday and start.
    SELECT H.Id, H.Ativo, H.DataInclusao, H.DataAtualizacao, H.IdCliente, H.DiaSemana,
           D.Nome AS NomeDiaSemana, H.HoraInicio, H.HoraTermino
    FROM [dbo].[ClienteCargaHoraria] H
    LEFT JOIN [dbo].[Valor] D ON D.Id = H.DiaSemana
    WHERE H.IdCliente = @IdCliente
    ORDER BY H.Ativo DESC, H.DiaSemana, H.HoraInicio
END
