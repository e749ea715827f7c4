CREATE PROCEDURE [dbo].[SelectRankMetaRealHome]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Goal against result per goal type (Coaching, Pesquisa, DizAi) for the user this month: the
    -- evaluations of that functionality made, the month's goal and the percentage reached.
    SELECT LEFT(TM.Nome, 1) AS Letra, TM.Nome AS Nome, X.Realizado, X.Meta,
           CASE WHEN X.Meta = 0 THEN 0 ELSE X.Realizado * 100 / X.Meta END AS Porcentagem
    FROM [dbo].[Valor] TM
    INNER JOIN [dbo].[Valor] TA ON TA.IdDominio = 900 AND TA.Nome = TM.Nome
    CROSS APPLY (SELECT (SELECT COUNT(A.Id) FROM [dbo].[Avaliacao] A
                         WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdExecutor = @IdUsuario
                           AND A.IdTipoAvaliacao = TA.Id AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado,
                        (SELECT ISNULL(SUM(M.ValorMeta), 0) FROM [dbo].[Meta] M
                         WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1 AND M.IdUsuario = @IdUsuario
                           AND M.IdTipoMeta = TM.Id AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) AS Meta) X
    WHERE TM.IdDominio = 1900 AND TA.Id IN (901, 902, 903)
    ORDER BY TM.Id
END
