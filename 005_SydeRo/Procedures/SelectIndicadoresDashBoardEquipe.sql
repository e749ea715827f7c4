CREATE PROCEDURE [dbo].[SelectIndicadoresDashBoardEquipe]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- One indicator per goal type (Coaching, Pesquisa, DizAi): the evaluations of that functionality
    -- made this month by the user's current subordinates, and that count against the month's goals.
    SELECT TM.Nome AS Indicador, CAST(X.Realizado AS VARCHAR(10)) AS Valor,
           CAST(X.Realizado AS VARCHAR(10)) + ' / ' + CAST(X.Meta AS VARCHAR(10)) AS MetaReal
    FROM [dbo].[Valor] TM
    INNER JOIN [dbo].[Valor] TA ON TA.IdDominio = 900 AND TA.Nome = TM.Nome
    CROSS APPLY (SELECT (SELECT COUNT(A.Id) FROM [dbo].[Avaliacao] A
                         WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdExecutor IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL)
                           AND A.IdTipoAvaliacao = TA.Id AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado,
                        (SELECT ISNULL(SUM(M.ValorMeta), 0) FROM [dbo].[Meta] M
                         WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1 AND M.IdUsuario IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL)
                           AND M.IdTipoMeta = TM.Id AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) AS Meta) X
    WHERE TM.IdDominio = 1900 AND TA.Id IN (901, 902, 903)
    ORDER BY TM.Id
END
