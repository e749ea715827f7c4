CREATE PROCEDURE [dbo].[SelectFormularioEditavelLogEmail]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The e-mails sent of the company's editable forms in the period (whole days), newest first:
    -- the form, its client, the user who sent it, the address and when. The lists (ids joined by
    -- commas, NULL or empty: all) narrow the senders by their current regional and filial;
    -- @IdUsuario is the user asking.
    SELECT L.Id, FE.Nome AS Formulario, C.Nome AS Cliente, U.Nome AS Usuario, L.Email, L.DataInclusao AS DataEnvio
    FROM [dbo].[FormularioEditavelLogEmail] L
    INNER JOIN [dbo].[FormularioEditavel] FE ON FE.Id = L.IdFormularioEditavel
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FE.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
    WHERE FE.IdEmpresa = @IdEmpresa AND L.Ativo = 1
      AND CAST(L.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = L.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = L.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    ORDER BY L.DataInclusao DESC, L.Id DESC
END
