CREATE PROCEDURE [dbo].[SelectRelatorioPontoEletronicoAnalitico]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The timesheet days of the company's users from their app trips in the period: shift and lunch
    -- punches, hours worked (shift less lunch) and the day's approval status, with the user's
    -- current role and branch, narrowed by the user's current role, directorate, regional and branch
    -- and the promoter list (an empty list: all); by day and user.
    SELECT CONVERT(VARCHAR(10), H.Dia, 103) AS Data, U.Nome AS Usuario, CG.Nome AS Cargo, FI.Nome AS Filial, H.InicioTurno, H.InicioAlmoco,
           H.TerminoAlmoco, H.TerminoTurno, CONCAT(CASE WHEN H.Trabalhados < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.Trabalhados) < 600 THEN '0' ELSE '' END, ABS(H.Trabalhados) / 60, ':', RIGHT(CONCAT('0', ABS(H.Trabalhados) % 60), 2)) AS HorasTrabalhadas, H.Status
    FROM (SELECT X.*, ISNULL((CAST(LEFT(X.TerminoTurno, 2) AS INT) * 60 + CAST(SUBSTRING(X.TerminoTurno, 4, 2) AS INT)) - (CAST(LEFT(X.InicioTurno, 2) AS INT) * 60 + CAST(SUBSTRING(X.InicioTurno, 4, 2) AS INT)), 0) - ISNULL((CAST(LEFT(X.TerminoAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(X.TerminoAlmoco, 4, 2) AS INT)) - (CAST(LEFT(X.InicioAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(X.InicioAlmoco, 4, 2) AS INT)), 0) AS Trabalhados
          FROM (SELECT D.Id AS IdDeslocamento, D.IdUsuario, D.DataReferencia, CONVERT(DATE, D.DataReferencia, 112) AS Dia, ST.Nome AS Status,
                       MIN(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS InicioTurno,
                       MAX(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS TerminoTurno,
                       MIN(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS InicioAlmoco,
                       MAX(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS TerminoAlmoco
                FROM [dbo].[Deslocamento] D
                INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
                LEFT JOIN [dbo].[Valor] ST ON ST.Id = D.IdTipoStatusAprovacao
                LEFT JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
                WHERE D.Ativo = 1 AND U.IdEmpresa = @IdEmpresa AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
                  AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
                  AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
                  AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
                  AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
                  AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(D.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
                GROUP BY D.Id, D.IdUsuario, D.DataReferencia, ST.Nome) X) H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    ORDER BY H.DataReferencia, U.Nome
END
