CREATE PROCEDURE [dbo].[SelectEspelhoPonto]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The timesheet of the company's users from their app trips in the period (yyyyMMdd text): per
    -- user and day, the shift start, lunch start and end and shift end, with the user's current role,
    -- narrowed by the user's current branch, the promoter list and the clients in the user's
    -- portfolio (an empty list: all); by user and day.
    SELECT CONVERT(VARCHAR(10), H.Dia, 103) AS DataReferencia, CG.Nome AS Cargo, U.Nome AS Usuario, H.InicioTurno AS HoraInicioTurno,
           H.InicioAlmoco AS HoraInicioAlmoco, H.TerminoAlmoco AS HoraTerminoAlmoco, H.TerminoTurno AS HoraTerminoTurno
    FROM (SELECT X.*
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
                  AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
                  AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(D.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
                  AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1
                      AND CHARINDEX(',' + CAST(L.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0))
                GROUP BY D.Id, D.IdUsuario, D.DataReferencia, ST.Nome) X) H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    ORDER BY U.Nome, H.DataReferencia
END
