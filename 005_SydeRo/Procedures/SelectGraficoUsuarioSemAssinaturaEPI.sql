CREATE PROCEDURE [dbo].[SelectGraficoUsuarioSemAssinaturaEPI]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's users with protective equipment delivered (stock rows of the user): those with
    -- some still unsigned (Labels 'Sem assinatura': status 9200, waiting for the signature) and those
    -- with all signed ('Com assinatura': 9201), as Datas and their share of those users (Porcentagem,
    -- %).
    SELECT T.Labels, CAST(COUNT(X.IdUsuario) AS DECIMAL(18, 2)) AS Datas,
           CAST(ISNULL(100.0 * COUNT(X.IdUsuario) / NULLIF((SELECT COUNT(DISTINCT E.IdUsuario) FROM [dbo].[EstoqueEPI] E
                                                           WHERE E.IdEmpresa = @IdEmpresa AND E.Ativo = 1), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT 1 AS Pendente, 'Sem assinatura' AS Labels UNION ALL SELECT 0, 'Com assinatura') T
    LEFT JOIN (SELECT E.IdUsuario, MAX(CASE WHEN E.IdTipoStatusEstoqueEPI = 9200 THEN 1 ELSE 0 END) AS Pendente
               FROM [dbo].[EstoqueEPI] E
               WHERE E.IdEmpresa = @IdEmpresa
                 AND E.Ativo = 1
               GROUP BY E.IdUsuario) X ON X.Pendente = T.Pendente
    GROUP BY T.Pendente, T.Labels
    ORDER BY T.Pendente DESC
END
