CREATE PROCEDURE [dbo].[SelectAprovarAgendaJustificativa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The pending (6400) justifications for missed visits that the company's users under
    -- @IdUsuario sent for agendas between @DataInicio and @DataTermino (days inclusive), by day:
    -- the agenda's day (dd/mm/yyyy), user, client, justification type, text and a picture sent
    -- with the agenda.
    SELECT AJ.Id, CONVERT(VARCHAR(10), A.DataReferencia, 103) AS DataReferencia, U.Nome AS Usuario, C.Nome AS Cliente,
           TJ.Nome AS TipoAgendaJustificativa, AJ.Justificativa,
           (SELECT MAX(I.Imagem) FROM [dbo].[AgendaJustificativaImagem] I WHERE I.IdAgenda = A.Id AND I.Ativo = 1) AS Imagem
    FROM [dbo].[AgendaJustificativa] AJ
    INNER JOIN [dbo].[Agenda] A ON A.Id = AJ.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = AJ.IdUsuario
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AJ.IdCliente
    LEFT JOIN [dbo].[TipoAgendaJustificativa] TJ ON TJ.Id = AJ.IdTipoAgendaJustificativa
    WHERE H.IdSuperior = @IdUsuario
      AND U.IdEmpresa = @IdEmpresa
      AND AJ.Ativo = 1
      AND AJ.IdStatus = 6400
      AND CAST(A.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY A.DataReferencia, U.Nome, AJ.Id
END
