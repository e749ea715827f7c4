CREATE PROCEDURE [dbo].[SelectEspelhoPontoEletronicoV2]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataReferencia DATETIME
AS
BEGIN
    -- The timesheet mirror of the month of @DataReferencia: per user of the company and day of
    -- clock punches, the arrival, break, return and leaving punches (Registro1 to 4) with the
    -- weekday, the user's register (CPF, PIS, number, admission, work card), current role and branch
    -- (sector, its code as cost centre), the company's CNPJ, the day's absence and working hours,
    -- narrowed by the user's current role, directorate, regional and branch, the promoter and user
    -- lists and the clients in the user's portfolio (an empty list: all); by user and day.
    SELECT U.Nome AS Empregado, CG.Nome AS Cargo, U.CPF, U.PIS, U.Codigo AS Matricula, U.DataAdmissao, FI.Nome AS Setor, E.CNPJ AS SetorCNPJ,
           FI.Descricao AS SetorEndereco, U.CarteiraTrabalho, NULL AS Serie, FI.Codigo AS CentroCusto,
           DS.Nome AS Dia, CONCAT('01/', RIGHT(CONVERT(VARCHAR(10), H.Dia, 103), 7), ' a ', CONVERT(VARCHAR(10), DATEADD(DAY, -1, DATEADD(MONTH, 1, DATEADD(DAY, 1 - DAY(H.Dia), H.Dia))), 103)) AS Periodo,
           CONVERT(VARCHAR(10), H.Dia, 103) AS Data, H.Entrada AS Registro1, H.SaidaAlmoco AS Registro2, H.VoltaAlmoco AS Registro3, H.Saida AS Registro4,
           (SELECT TOP 1 TA.Nome FROM [dbo].[UsuarioAfastamento] A INNER JOIN [dbo].[Valor] TA ON TA.Id = A.IdTipoAfastamento WHERE A.IdUsuario = U.Id AND A.Ativo = 1 AND H.Dia BETWEEN CAST(A.DataInicio AS DATE) AND CAST(ISNULL(A.DataFim, A.DataInicio) AS DATE)) AS TipoAfastamento,
           (SELECT CONCAT(MIN(CH.HoraInicio), ' - ', MAX(CH.HoraTermino)) FROM [dbo].[UsuarioCargaHoraria] CH WHERE CH.IdUsuario = U.Id AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, H.Dia)) AS HorarioTrabalho
    FROM (SELECT P.*, ISNULL((CAST(LEFT(P.Saida, 2) AS INT) * 60 + CAST(SUBSTRING(P.Saida, 4, 2) AS INT)) - (CAST(LEFT(P.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(P.Entrada, 4, 2) AS INT)), 0) - ISNULL((CAST(LEFT(P.VoltaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.VoltaAlmoco, 4, 2) AS INT)) - (CAST(LEFT(P.SaidaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.SaidaAlmoco, 4, 2) AS INT)), 0) + ISNULL((CAST(LEFT(P.TerminoHoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.TerminoHoraExtra, 4, 2) AS INT)) - (CAST(LEFT(P.HoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.HoraExtra, 4, 2) AS INT)), 0) AS Trabalhados,
                 ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT))) FROM [dbo].[UsuarioCargaHoraria] CH
                         WHERE CH.IdUsuario = P.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, P.Dia)), 0) AS Previstos
          FROM (SELECT RP.IdUsuario, RP.Data, CONVERT(DATE, RP.Data, 112) AS Dia,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9300 THEN RP.Hora END) AS Entrada,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9302 THEN RP.Hora END) AS SaidaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9303 THEN RP.Hora END) AS VoltaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9301 THEN RP.Hora END) AS Saida,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9304 THEN RP.Hora END) AS HoraExtra,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9305 THEN RP.Hora END) AS TerminoHoraExtra
                FROM [dbo].[RelogioPonto] RP
                INNER JOIN [dbo].[Usuario] U ON U.Id = RP.IdUsuario
                WHERE RP.Ativo = 1 AND RP.IdEmpresa = @IdEmpresa
                  AND LEFT(RP.Data, 6) = LEFT(CONVERT(VARCHAR(8), @DataReferencia, 112), 6)
                  AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
                  AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
                  AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
                  AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
                  AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(RP.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
                  AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(RP.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
                  AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1
                      AND CHARINDEX(',' + CAST(L.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0))
                GROUP BY RP.IdUsuario, RP.Data) P) H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    INNER JOIN [dbo].[Empresa] E ON E.Id = U.IdEmpresa
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[Valor] DS ON DS.IdDominio = 5900 AND DS.Id - 5899 = DATEPART(WEEKDAY, H.Dia)
    ORDER BY U.Nome, H.Data
END
