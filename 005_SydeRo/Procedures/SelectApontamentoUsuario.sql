CREATE PROCEDURE [dbo].[SelectApontamentoUsuario]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The clock notes (stops of the trips) of the company's users in the period (trip dates are
    -- yyyyMMdd text), with the note, the place and its status, narrowed by the role, promoter and
    -- branch lists (an empty list: all).
    SELECT D.DataReferencia AS Data, U.Nome AS Usuario, CG.Nome AS Cargo, FI.Nome AS Filial, TA.Nome AS Apontamento,
           TL.Nome AS Local, L.Hora, ST.Nome AS Status
    FROM [dbo].[Deslocamento] D
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdUsuario = U.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = L.IdStatusLocalIntermediario
    WHERE U.IdEmpresa = @IdEmpresa AND D.Ativo = 1
      AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
    ORDER BY D.DataReferencia, U.Nome, L.Hora, L.Id
END
