CREATE PROCEDURE [dbo].[SelectRankMetaRealHomeEquipe]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's current subordinates ranked by the part of this month's goals (Coaching, Pesquisa,
    -- DizAi) their evaluations of the month reach, highest first.
    SELECT LEFT(X.Nome, 1) AS Letra, X.Nome, X.Realizado, X.Meta,
           CASE WHEN X.Meta = 0 THEN 0 ELSE X.Realizado * 100 / X.Meta END AS Porcentagem
    FROM (SELECT U.Nome,
                 (SELECT COUNT(A.Id) FROM [dbo].[Avaliacao] A
                  WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdExecutor = U.Id
                    AND A.IdTipoAvaliacao IN (901, 902, 903) AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado,
                 (SELECT ISNULL(SUM(M.ValorMeta), 0) FROM [dbo].[Meta] M
                  WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1 AND M.IdUsuario = U.Id
                    AND M.IdTipoMeta IN (1900, 1901, 1902) AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) AS Meta
          FROM [dbo].[Usuario] U
          WHERE U.Ativo = 1 AND U.Id IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL)) X
    ORDER BY Porcentagem DESC, X.Nome
END
