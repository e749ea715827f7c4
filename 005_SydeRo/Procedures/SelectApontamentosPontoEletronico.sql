CREATE PROCEDURE [dbo].[SelectApontamentosPontoEletronico]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The totals of the company's users' app trips in the period: per user, the days, the stops and
    -- how many of them are approved (3600), pending (3601) and refused (3602), narrowed by the
    -- user's current branch and the promoter list (an empty list: all); by user name.
    SELECT U.Nome AS Usuario, FI.Nome AS Filial, COUNT(DISTINCT D.Id) AS Dias, COUNT(L.Id) AS Apontamentos,
           SUM(CASE WHEN L.IdStatusLocalIntermediario = 3600 THEN 1 ELSE 0 END) AS Aprovados,
           SUM(CASE WHEN L.IdStatusLocalIntermediario = 3601 THEN 1 ELSE 0 END) AS Pendentes,
           SUM(CASE WHEN L.IdStatusLocalIntermediario = 3602 THEN 1 ELSE 0 END) AS Reprovados
    FROM [dbo].[Deslocamento] D
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.Id = (SELECT MAX(L1.Id) FROM [dbo].[UsuarioFilial] L1 WHERE L1.IdUsuario = U.Id AND L1.Ativo = 1 AND L1.DataFim IS NULL)
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
    WHERE D.Ativo = 1 AND U.IdEmpresa = @IdEmpresa AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    GROUP BY U.Id, U.Nome, FI.Nome
    ORDER BY U.Nome
END
