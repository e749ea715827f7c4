CREATE PROCEDURE [dbo].[SelectSolicitacaoExterna]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdStatus VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The external requests of the company made in the period (whole days): the active answers of
    -- its schedule tasks sent through the public form (no user), newest first, each with the
    -- status its last active approval gave (Atendido 10100, NaoAtendido 10102; none: Pendente
    -- 10101), who gave it and why; @IdStatus (ids joined by commas, NULL for all) narrows them by
    -- that status; @IdUsuarioLogado is the user asking.
    SELECT X.Id, X.DataInclusao, X.Cliente, X.Cronograma, X.QRCode, X.Tarefa, X.Metragem, X.IdStatus, S.Nome AS Status,
           U.Nome AS Usuario, AP.Justificativa, AP.DataInclusao AS DataAtualizacao
    FROM (SELECT R.Id, R.DataInclusao, C.Nome AS Cliente, FC.Nome AS Cronograma, T.QRCode, T.Descricao AS Tarefa, R.Metragem,
                 ISNULL((SELECT TOP 1 AP.IdStatus FROM [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP WHERE AP.IdRespostaFacilitiesCronogramaTarefas = R.Id AND AP.Ativo = 1 ORDER BY AP.Id DESC), 10101) AS IdStatus,
                 (SELECT TOP 1 AP.Id FROM [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP
                  WHERE AP.IdRespostaFacilitiesCronogramaTarefas = R.Id AND AP.Ativo = 1 ORDER BY AP.Id DESC) AS IdAprovacao
          FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
          LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
          WHERE R.IdEmpresa = @IdEmpresa
            AND R.Ativo = 1
            AND R.IdUsuario IS NULL
            AND R.DataInclusao >= CAST(@DataInicio AS DATE) AND R.DataInclusao < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))) X
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP ON AP.Id = X.IdAprovacao
    LEFT JOIN [dbo].[Usuario] U ON U.Id = AP.IdUsuario
    LEFT JOIN [dbo].[Valor] S ON S.Id = X.IdStatus
    WHERE ISNULL(@IdStatus, '') = '' OR ',' + @IdStatus + ',' LIKE '%,' + CAST(X.IdStatus AS VARCHAR(10)) + ',%'
    ORDER BY X.DataInclusao DESC, X.Id DESC
END
