CREATE PROCEDURE [dbo].[SelectChamadaApp]
    @GUIDCheckFuncionalidade NVARCHAR(100),
    @IdAgendaSports INT
AS
BEGIN
    -- The active roll calls of the agenda made in the check-in of that GUID, one row per student
    -- called (present or absent), with the check-in's client and the dates as dd/mm/yyyy hh:mm.
    SELECT C.Id AS IdChamada, C.IdCheckFuncionalidade, C.IdDiretoria, C.IdRegional, C.IdFilial, C.IdUsuario, C.IdTurma,
           ISNULL(C.IdQuadra, 0) AS IdQuadra, CF.IdCliente,
           CONVERT(VARCHAR(10), C.DataEnvio, 103) + ' ' + CONVERT(VARCHAR(5), C.DataEnvio, 108) AS DataEnvio,
           CONVERT(VARCHAR(10), C.DataRealizacao, 103) + ' ' + CONVERT(VARCHAR(5), C.DataRealizacao, 108) AS DataRealizacao,
           C.GUID, CF.GUID AS GUIDCheckFuncionalidade,
           CA.Id AS IdChamadaAluno, CA.IdAluno, CAST(CA.Presente AS BIT) AS Presente, CAST(CA.Ausente AS BIT) AS Ausente, CA.GUID AS GUIDChamadaAluno
    FROM [dbo].[Chamada] C
    INNER JOIN [dbo].[CheckFuncionalidade] CF ON CF.Id = C.IdCheckFuncionalidade
    INNER JOIN [dbo].[ChamadaAluno] CA ON CA.IdChamada = C.Id AND CA.Ativo = 1
    WHERE CF.GUID = @GUIDCheckFuncionalidade
      AND C.IdAgendaSports = @IdAgendaSports
      AND C.Ativo = 1
    ORDER BY C.Id, CA.Id
END
